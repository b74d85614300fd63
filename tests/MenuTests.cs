/*
 * Tests the TextureMenu library without any window. They round-trip a Menu with one button, a
 * label and an image through XML, save a MenuManager into a folder and load it back, move an item,
 * and strip content paths down to asset names. A static constructor points the current directory
 * at the test binaries' folder, so relative paths such as Content resolve there whatever directory
 * the runner started in.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using BrariTro.TextureMenu;
using BrariTro.TextureMenu.Configuration;
using BrariTro.TextureMenu.Items;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Xunit;

namespace BrariTro.Tests
{
    public class MenuTests
    {
        static MenuTests()
        {
            // Runs once, before the first test of this class.
            Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
        }

        /// <summary>
        /// Builds a fresh menu on each call, with one active MenuButton and two inactive items. The
        /// fields hold distinct non-default values, so a field dropped in a round trip shows up.
        /// </summary>
        private static Menu SampleMenu()
        {
            return new Menu()
            {
                MenuItems = new List<AMenuItem>()
                {
                    new MenuButton() { Name = "play", Visible = true, Bounds = new Rectangle(1, 2, 3, 4), Order = 2, TexturePath = "menu/images/button", FontPath = "menu/font/normal", Text = "Play", TextColor = new Color(1, 2, 3, 4), Preset = "level1" }
                },
                InactiveItems = new List<ADisplayable>()
                {
                    new Label() { Name = "title", Resizable = true, Bounds = new Rectangle(5, 6, 7, 8), FontPath = "menu/fonts/title", Alignment = TextAlignment.Right, Background = Color.Navy, Text = "Hi", TextColor = Color.Red },
                    new ImageItem() { Name = "logo", Visible = true, TexturePath = "menu/images/logo", Order = 1 }
                }
            };
        }

        [Fact]
        public void MenuXmlKeepsEveryItemKindAndValue()
        {
            var stream = new MemoryStream();
            SampleMenu().SerializeXML(stream);
            // Rewinds so that deserialising reads from the start of what was just written.
            stream.Position = 0;

            Menu read = Menu.DeserializeXML(stream);

            // IsType demands the exact runtime type, so the XML must keep each concrete item
            // class, not just the base type.
            var button = Assert.IsType<MenuButton>(read.MenuItems.Single());
            Assert.Equal(new object[] { "play", true, 1, 2, 3, 4, 2, "menu/images/button", "menu/font/normal", "Play", "level1" },
                new object[] { button.Name, button.Visible, button.Bounds.X, button.Bounds.Y, button.Bounds.Width, button.Bounds.Height, button.Order, button.TexturePath, button.FontPath, button.Text, button.Preset });
            Assert.Equal(new Color(1, 2, 3, 4), button.TextColor);
            var label = Assert.IsType<Label>(read.InactiveItems[0]);
            // Visible reads back false because the sample label never sets it, while Resizable
            // stays true.
            Assert.Equal(new object[] { "title", false, true, "menu/fonts/title", TextAlignment.Right, "Hi" },
                new object[] { label.Name, label.Visible, label.Resizable, label.FontPath, label.Alignment, label.Text });
            Assert.Equal(Color.Navy, label.Background);
            Assert.Equal(Color.Red, label.TextColor);
            var image = Assert.IsType<ImageItem>(read.InactiveItems[1]);
            Assert.Equal("menu/images/logo", image.TexturePath);
            // A freshly deserialised menu has not loaded its content yet.
            Assert.False(read.ContentLoaded);
        }

        [Fact]
        public void ManagerSavedIntoAFolderLoadsFromThere()
        {
            // Uses two unique temp folders, one to load from and one to save into, so the second
            // load can only succeed from the saved copy.
            string first = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName;
            string second = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName;
            using (var file = File.Create(Path.Combine(first, "main.xml")))
                SampleMenu().SerializeXML(file);
            // A hand-written manager file that lists main.xml as its only menu file.
            File.WriteAllText(Path.Combine(first, "MenuManager.xml"), "<MenuManager><MenuFiles><string>main.xml</string></MenuFiles></MenuManager>");
            // The content manager, rooted at Content, is shared by both loads.
            var content = new ContentManager(null, "Content");
            using (var file = File.OpenRead(Path.Combine(first, "MenuManager.xml")))
                MenuManager.Load(file, null, null, null, content);
            Assert.True(MenuManager.Current.ContentLoaded);

            // Saving writes the manager under MenuManager.FileName, together with its menu files,
            // into the second folder.
            MenuManager.Current.SaveEverithing(second);
            using (var file = File.OpenRead(Path.Combine(second, MenuManager.FileName)))
                MenuManager.Load(file, null, null, null, content);

            Assert.Equal(new[] { "main.xml" }, MenuManager.Current.MenuFiles);
            Menu menu = MenuManager.Current.Menus.Single();
            // Names run with the one active item first, then the inactive items in list order.
            Assert.Equal(new[] { "play", "title", "logo" }, menu.MenuItems.Cast<ADisplayable>().Concat(menu.InactiveItems).Select(i => i.Name));
            Assert.True(menu.ContentLoaded);
        }

        [Fact]
        public void MoveShiftsTheBoundsOnly()
        {
            var label = new Label() { Bounds = new Rectangle(100, 100, 50, 30) };

            // Move adds the offset to the location only: (100,100) plus (25,-40) gives (125,60),
            // and the size stays 50 by 30.
            label.Move(new Point(25, -40));

            Assert.Equal(new Rectangle(125, 60, 50, 30), label.Bounds);
        }

        [Fact]
        public void StripContentFolderPathGivesTheAssetName()
        {
            // The path up to and including the Content folder is dropped, and so is the .xnb
            // extension. The second case shows that a lower-case content folder and backslashes
            // give the same forward-slash result.
            Assert.Equal("levels/preview/x", ContentPathEditor.StripContentFolderPath("/home/u/game/Content/levels/preview/x.xnb"));
            Assert.Equal("menu/fonts/a", ContentPathEditor.StripContentFolderPath(@"C:\game\content\menu\fonts\a.xnb"));
            // A bare asset name with no folder or extension passes through unchanged.
            Assert.Equal("skycastle", ContentPathEditor.StripContentFolderPath("skycastle"));
        }
    }
}
