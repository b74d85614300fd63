/*
 * A menu item that draws its texture stretched over its bounds, with one line of text centred on
 * top. LoadContent must run before Draw, because Draw measures the text with the font it loads.
 * Dispose only drops the two references, so later Draws return early until content is loaded
 * again.
 */
using System.ComponentModel;
using BrariTro.TextureMenu.Configuration;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace BrariTro.TextureMenu.Items
{
    /// <summary>
    /// A button with a texture and centred text; choosing it starts the model preset it names,
    /// such as a level.
    /// </summary>
    public class MenuButton : AMenuItem
    {
        private Texture2D texture;
        private SpriteFont font;

        public string TexturePath { get; set; }
        public string FontPath { get; set; }
        public string Text { get; set; }
        public Color TextColor { get; set; }

        /// <summary>
        /// In a property grid, this converter offers the names of the game's presets as a
        /// drop-down, but only after the game has been given to it.
        /// </summary>
        [TypeConverter(typeof(DropDownOptionsConverter))]
        public string Preset { get; set; }

        public override void LoadContent(ContentManager content)
        {
            texture = content.Load<Texture2D>(TexturePath);
            font = content.Load<SpriteFont>(FontPath);
        }

        public override void Draw(SpriteBatch batch, Color tint)
        {
            if (texture == null)
                return;
            batch.Draw(texture, Bounds, tint);
            Vector2 size = font.MeasureString(Text ?? string.Empty);
            // Centring example: with bounds at X 100 and width 200, and text 80 wide, X is 100 +
            // (200 - 80) / 2 = 160. Text wider than the bounds gets a smaller X and overhangs both
            // sides.
            var position = new Vector2(Bounds.X + (Bounds.Width - size.X) / 2, Bounds.Y + (Bounds.Height - size.Y) / 2);
            batch.DrawString(font, Text ?? string.Empty, position, TextColor);
        }

        public override void Dispose()
        {
            texture = null;
            font = null;
        }
    }
}
