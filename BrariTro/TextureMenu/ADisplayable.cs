using System.Xml.Serialization;
using BrariTro.TextureMenu.Items;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace BrariTro.TextureMenu
{
    public enum TextAlignment
    {
        Left,
        Center,
        Right
    }

    /// <summary>
    /// Something a menu shows in its Bounds, in screen pixels. Items are drawn by ascending Order.
    /// </summary>
    [XmlInclude(typeof(Label)), XmlInclude(typeof(ImageItem)), XmlInclude(typeof(MenuButton))]
    public abstract class ADisplayable
    {
        public string Name { get; set; }
        public bool Visible { get; set; }
        public bool Resizable { get; set; }
        public Rectangle Bounds { get; set; }
        public int Order { get; set; }

        public void Move(Point offset)
        {
            Bounds = new Rectangle(Bounds.X + offset.X, Bounds.Y + offset.Y, Bounds.Width, Bounds.Height);
        }

        public abstract void LoadContent(ContentManager content);

        /// <summary>
        /// Needs an open SpriteBatch. An item whose content is not loaded draws nothing.
        /// </summary>
        public abstract void Draw(SpriteBatch batch, Color tint);

        /// <summary>
        /// Lets go of the loaded content.
        /// </summary>
        public abstract void Dispose();

        public override string ToString()
        {
            return string.Format("{0} ({1})", Name, GetType().Name);
        }
    }

    /// <summary>
    /// An item the player can choose.
    /// </summary>
    [XmlInclude(typeof(MenuButton))]
    public abstract class AMenuItem : ADisplayable
    {
    }

    /// <summary>
    /// Text in a font from Content, on a background colour.
    /// </summary>
    public class Label : ADisplayable
    {
        private SpriteFont font;

        public string FontPath { get; set; }
        public TextAlignment Alignment { get; set; }
        public Color Background { get; set; }
        public string Text { get; set; }
        public Color TextColor { get; set; }

        public override void LoadContent(ContentManager content)
        {
            font = content.Load<SpriteFont>(FontPath);
        }

        public override void Draw(SpriteBatch batch, Color tint)
        {
            if (font == null)
                return;
            if (Background.A > 0)
                MenuHelper.FillRectangle(batch, Bounds, Background);
            Vector2 size = font.MeasureString(Text ?? string.Empty);
            float x = Bounds.X;
            if (Alignment == TextAlignment.Center)
                x += (Bounds.Width - size.X) / 2;
            else if (Alignment == TextAlignment.Right)
                x += Bounds.Width - size.X;
            batch.DrawString(font, Text ?? string.Empty, new Vector2(x, Bounds.Y + (Bounds.Height - size.Y) / 2), TextColor);
        }

        public override void Dispose()
        {
            font = null;
        }
    }

    /// <summary>
    /// A texture from Content stretched over the bounds. An empty TexturePath shows nothing.
    /// </summary>
    public class ImageItem : ADisplayable
    {
        private Texture2D texture;

        public string TexturePath { get; set; }

        public override void LoadContent(ContentManager content)
        {
            texture = string.IsNullOrEmpty(TexturePath) ? null : content.Load<Texture2D>(TexturePath);
        }

        public override void Draw(SpriteBatch batch, Color tint)
        {
            if (texture != null)
                batch.Draw(texture, Bounds, tint);
        }

        public override void Dispose()
        {
            texture = null;
        }
    }
}
