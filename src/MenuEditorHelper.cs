/*
 * Builds template menu items for the editor: a label and an image item, both visible and
 * resizable, at the same starting bounds with order 99, plus a stored reference to the level
 * builder.
 */
using BrariTro.TextureMenu;
using Microsoft.Xna.Framework;

namespace BrariTro.LevelBuilder
{
    class MenuEditorHelper
    {
        private LevelBuilderControl levelBulder;
        public Label label;
        public ImageItem imageItem;
        public MenuEditorHelper(LevelBuilderControl lbc)
        {
            // The {0} in each Name is a composite-format placeholder that is left unfilled here.
            label = new Label()
            {
                Name = "label{0}",
                Visible = true,
                Resizable = true,
                Bounds = new Rectangle(100, 100, 50, 30),
                Order = 99,

                FontPath="menu/font/normal",
                Alignment=TextAlignment.Left,
                Background= Color.Transparent,
                Text="Label Text",
                TextColor= Color.Black
            };
            imageItem = new ImageItem()
            {
                Name = "image{0}",
                Visible = true,
                Resizable = true,
                Bounds = new Rectangle(100, 100, 50, 30),
                Order = 99,

                TexturePath=""
            };
            levelBulder = lbc;
        }

    }
}
