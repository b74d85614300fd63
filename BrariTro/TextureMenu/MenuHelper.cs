/*
 * Draws filled rectangles, rectangle outlines and lines by stretching, tinting and rotating one
 * shared white pixel texture. The pixel is made on first use. It is made again whenever a batch
 * from a different GraphicsDevice asks for it, because a texture belongs to the device that
 * created it.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace BrariTro.TextureMenu
{
    /// <summary>
    /// Plain shapes drawn with a one-pixel texture. Each needs an open SpriteBatch.
    /// </summary>
    public static class MenuHelper
    {
        private static Texture2D pixel;

        private static Texture2D Pixel(SpriteBatch batch)
        {
            if (pixel == null || pixel.GraphicsDevice != batch.GraphicsDevice)
                pixel = CreateFillTexture(Color.White, batch.GraphicsDevice);
            return pixel;
        }

        public static Texture2D CreateFillTexture(Color color, GraphicsDevice device)
        {
            var texture = new Texture2D(device, 1, 1);
            texture.SetData(new[] { color });
            return texture;
        }

        public static void FillRectangle(SpriteBatch batch, Rectangle rect, Color color)
        {
            batch.Draw(Pixel(batch), rect, color);
        }

        public static void DrawBorder(SpriteBatch batch, Rectangle rect, Color color, int width)
        {
            DrawBorder(batch, Pixel(batch), rect, color, width);
        }

        /// <summary>
        /// The border lies inside the rectangle.
        /// </summary>
        public static void DrawBorder(SpriteBatch batch, Texture2D texture, Rectangle rect, Color color, int width)
        {
            // Example: a 100 by 40 rectangle at (10, 20) with width 3 gets top and bottom strips
            // 100 by 3 at Y 20 and Y 57, and side strips 3 by 40 at X 10 and X 107. The corners
            // are drawn twice, which shows only with a translucent colour.
            batch.Draw(texture, new Rectangle(rect.X, rect.Y, rect.Width, width), color);
            batch.Draw(texture, new Rectangle(rect.X, rect.Bottom - width, rect.Width, width), color);
            batch.Draw(texture, new Rectangle(rect.X, rect.Y, width, rect.Height), color);
            batch.Draw(texture, new Rectangle(rect.Right - width, rect.Y, width, rect.Height), color);
        }

        public static void DrawLine(SpriteBatch batch, Vector2 start, Vector2 end, int width, Color color)
        {
            Vector2 line = end - start;
            float angle = (float)Math.Atan2(line.Y, line.X);
            // The 1 by 1 pixel is scaled to the line's length and width and rotated about origin
            // (0, 0.5), the middle of its left edge. This centres the thickness on the line from
            // start to end.
            batch.Draw(Pixel(batch), start, null, color, angle, new Vector2(0f, 0.5f), new Vector2(line.Length(), width), SpriteEffects.None, 0f);
        }
    }
}
