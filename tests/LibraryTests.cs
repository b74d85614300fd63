/*
 * Runs xUnit tests against the level builder's library classes, using an 800 by 480 device and a
 * content manager rooted at "Content". The model library is checked for loading, rendered and file
 * previews, lookup by path and saving. The menu library is checked for the items it lists. A
 * marker model is checked for its scale and world matrix after Update. A visibility toggle is
 * checked for how it shows, hides and sizes a panel. The constructor sets the working folder so
 * that library files and content are found beside the test assembly.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using BrariTro.Episode1;
using BrariTro.LevelBuilder;
using BrariTro.LevelBuilder.Helper;
using BrariTro.LevelBuilder.Library;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Xunit;

namespace BrariTro.Tests
{
    public class LibraryTests
    {
        /// <summary>
        /// xUnit makes a new instance of this class for every test, so each test gets its own
        /// device and content manager.
        /// </summary>
        private readonly GraphicsDevice device = new GraphicsDevice(800, 480);
        private readonly ContentManager content = new ContentManager(null, "Content");

        public LibraryTests()
        {
            Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
        }

        [Fact]
        public void ModelLibraryLoadsModelsWithRenderedPreviewsAndSaves()
        {
            ModelLibrary library = ModelLibrary.Load(true, device, content);

            Assert.Equal(2, library.Platforms.Count);
            Assert.All(library.Platforms.Concat(library.Powerups).Concat(library.BackgroundItems), item =>
            {
                Assert.NotNull(item.Model);
                // Every item in all three lists has a model and a preview rendered at 128 by 96.
                Assert.Equal(new Size(128, 96), item.PreviewImage.Size);
            });
            Assert.Equal("Rock", library.FindByPath("Models/rock", library.BackgroundItems).DisplayName);
            Assert.Throws<InvalidOperationException>(() => library.FindByPath("Models/none", library.BackgroundItems));

            string folder = Builder.TempFolder();
            string png = Path.Combine(folder, "preview.png");
            // A 10 by 8 image is easy to tell apart from a rendered 128 by 96 preview, so the size
            // check below shows the file was loaded.
            using (var image = new Bitmap(10, 8))
                image.Save(png);
            LibraryItem tree = library.FindByPath("Models/tree", library.BackgroundItems);
            tree.PreviewPath = png;
            library.LoadItemPreview(tree);
            Assert.Equal(new Size(10, 8), tree.PreviewImage.Size);

            // The saved XML is read back with a plain XmlSerializer, which shows that the preview
            // path is written out as set.
            library.Save(Path.Combine(folder, "Library.xml"));
            using (var file = File.OpenRead(Path.Combine(folder, "Library.xml")))
            {
                var read = (ModelLibrary)new XmlSerializer(typeof(ModelLibrary)).Deserialize(file);
                Assert.Equal(png, read.FindByPath("Models/tree", read.BackgroundItems).PreviewPath);
            }
            library.Dispose();
        }

        [Fact]
        public void MenuLibraryLoadsItsItemsWithContent()
        {
            var library = new MenuLibrary(content);

            // The names keep their "{0}" placeholder, and the two lists are compared in order.
            Assert.Equal(new[] { "button{0}" }, library.ActiveItems.Select(i => i.Name));
            Assert.Equal(new[] { "title{0}", "logo{0}" }, library.InactiveItems.Select(i => i.Name));
        }

        [Fact]
        public void LevelBuilderModelScalesByTheDiameterAndMoves()
        {
            var game = new GameBrariTro(device);
            var marker = new LevelBuilderModel(game, content.Load<Model>("box"), Vector3.One);

            // The test expects a scale of 0.5 from 0.25, twice the value given, in every axis of
            // Vector3.One. The row-vector matrix then holds 0.5 on its diagonal and the
            // translation (1, 2, 0) in M41 to M43.
            marker.Update(new Vector2(1f, 2f), 0.25f);
            marker.Draw();

            Assert.Equal(new Vector3(0.5f), marker.scale);
            Assert.Equal(new[] { 0.5f, 0.5f, 0.5f, 1f, 2f, 0f }, new[] { marker.worldMatrix.M11, marker.worldMatrix.M22, marker.worldMatrix.M33, marker.worldMatrix.M41, marker.worldMatrix.M42, marker.worldMatrix.M43 });

            var point = new LevelBuilderModel(game, content.Load<Model>("sphere"), Vector3.One, content.Load<Texture2D>("Sprites/Particle"), 20) { PrimaryDraw = true };
            point.Update(Vector2.Zero, 1f);
            point.Draw();
            // A PrimaryDraw marker is drawn with an alpha of 1 on its first mesh effect.
            Assert.Equal(1f, ((BasicEffect)point.model.Meshes[0].Effects[0]).Alpha);
        }

        [Fact]
        public void VisibilityChangeTargetTogglesAndSizesOnShow()
        {
            var panel = new Panel() { Visible = false, Width = 10, Height = 10 };
            // The panel starts hidden at 10 by 10. Showing it applies Height 148 and keeps the
            // width. Hiding it later leaves the height at 20, so only showing resizes.
            var target = new VisibilityChangeTarget(panel) { Height = 148 };

            target.ChangeVisibility();
            Assert.True(panel.Visible);
            Assert.Equal(new System.Drawing.Size(10, 148), panel.Size);

            panel.Height = 20;
            target.ChangeVisibility();
            Assert.False(panel.Visible);
            Assert.Equal(20, panel.Height);
        }
    }
}
