/*
 * Holds a catalog of platform, background and powerup entries that XmlSerializer reads from and
 * writes to an XML file, and gives each entry a preview image. Load deserializes the catalog, sets
 * up an offscreen render target and camera, and loads every model. When asked, it then loads
 * previews. A preview comes from the entry's image file, or, if that fails, from rendering its
 * model. Dispose releases the previews and the render target.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.Xml.Serialization;
using System.IO;

using BrariTro.Util;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace BrariTro.LevelBuilder.Library
{
    /// <summary>
    /// Only the three strings are serialized; the image and model are XmlIgnore and filled at run
    /// time.
    /// </summary>
    public class LibraryItem : IDisposable
    {
        public String ContentPath { get; set; }
        public String PreviewPath { get; set; }
        public String DisplayName { get; set; }

        [XmlIgnore]
        public System.Drawing.Image PreviewImage { get; set; }

        [XmlIgnore]
        public Model Model { get; private set; }

        /// <summary>
        /// The old image is released first, so if FromFile throws, PreviewImage is left null.
        /// </summary>
        public void LoadImage()
        {
            DisposeImage();
            PreviewImage = System.Drawing.Image.FromFile(PreviewPath);
        }

        private void DisposeImage()
        {
            if (PreviewImage != null)
            {
                PreviewImage.Dispose();
                PreviewImage = null;
            }
        }

        public void LoadModel(ContentManager content)
        {
            Model = content.Load<Model>(ContentPath);
        }

        public void Dispose()
        {
            DisposeImage();
        }
    }

    public class ModelLibrary : IDisposable
    {
        public const string Path = "ModelLibrary/Library.xml";
        private float cameraDistance = 3f;

        [XmlArray]
        public List<LibraryItem> Platforms { get; set; }
        [XmlArray]
        public List<LibraryItem> BackgroundItems { get; set; }
        [XmlArray]
        public List<LibraryItem> Powerups { get; set; }

        [XmlIgnore]
        public RenderTarget2D ImageTarget { get; private set; }

        private Matrix view;
        private Matrix projection;
        private Matrix world;

        /// <summary>
        /// Replaces any existing target and sets a 45 degree projection with the target's aspect
        /// (128 by 96 gives 1.333), plus a camera one unit up and cameraDistance back, looking at
        /// the origin.
        /// </summary>
        private void InitializeTarget(GraphicsDevice device, int width = 128, int height = 96)
        {
            if (ImageTarget != null)
            {
                ImageTarget.Dispose();
            }
            projection = Matrix.CreatePerspectiveFieldOfView(MathHelper.PiOver4, (float)width / height, 0.1f, 1000f);
            view = Matrix.CreateLookAt(new Vector3(0f, 1f, cameraDistance), Vector3.Zero, Vector3.Up);
            world = new MatrixTransforms() { Rotation = Vector3.Zero, Scale = Vector3.One, Translation = Vector3.Zero }.CreateTransform();
            ImageTarget = new RenderTarget2D(device, width, height, false, SurfaceFormat.Color, DepthFormat.Depth24Stencil8);
        }

        /// <summary>
        /// Single throws when no entry, or more than one, has the path, so content paths must be
        /// unique within a list.
        /// </summary>
        public LibraryItem FindByPath(String contentPath, List<LibraryItem> items)
        {
            return (items.Single<LibraryItem>(li => li.ContentPath == contentPath));
        }

        /// <summary>
        /// Draws the model over SteelBlue into the offscreen target, restores the back buffer, then
        /// round-trips the target through PNG in memory to get a System.Drawing image.
        /// </summary>
        public System.Drawing.Image DrawToBitmap(Model model, Matrix worldMatrix)
        {
            ImageTarget.GraphicsDevice.SetRenderTarget(ImageTarget);
            ImageTarget.GraphicsDevice.Clear(Color.SteelBlue);
            model.Draw(worldMatrix, view, projection);
            ImageTarget.GraphicsDevice.SetRenderTarget(null);
            using (MemoryStream ms = new MemoryStream())
            {
                ImageTarget.SaveAsPng(ms, ImageTarget.Width, ImageTarget.Height);
                ms.Position = 0;
                return (System.Drawing.Image.FromStream(ms));
            }
        }

        /// <summary>
        /// The target and all models are set up before previews, because a preview whose file fails
        /// to load is rendered from its model with these matrices.
        /// </summary>
        public static ModelLibrary Load(bool loadImages, GraphicsDevice device, ContentManager content)
        {
            using (FileStream fileStream = File.OpenRead(Path))
            {
                XmlSerializer ser = new XmlSerializer(typeof(ModelLibrary));
                ModelLibrary loadLib = (ModelLibrary)ser.Deserialize(fileStream);
                loadLib.InitializeTarget(device);
                loadLib.LoadModels(content, loadLib.BackgroundItems);
                loadLib.LoadModels(content, loadLib.Platforms);
                loadLib.LoadModels(content, loadLib.Powerups);
                if (loadImages)
                {
                    loadLib.LoadImages(loadLib.BackgroundItems);
                    loadLib.LoadImages(loadLib.Platforms);
                    loadLib.LoadImages(loadLib.Powerups);
                }
                return (loadLib);
            }
        }

        /// <summary>
        /// A model that fails to load is logged and skipped, leaving its Model null, so the
        /// remaining entries still load.
        /// </summary>
        private void LoadModels(ContentManager content, List<LibraryItem> list)
        {
            foreach (var li in list)
            {
                try
                {
                    li.LoadModel(content);
                }
                catch (Exception e)
                {
                    Console.Error.WriteLine(e.Message);
                }
            }
        }
        private void LoadImages(List<LibraryItem> config)
        {
            if (config != null)
            {
                foreach (LibraryItem li in config)
                {
                    LoadItemPreview(li);
                }
            }
        }

        /// <summary>
        /// If drawing also throws, the render target is reset to the back buffer so later drawing
        /// does not stay aimed at the offscreen target, and PreviewImage remains null.
        /// </summary>
        public void LoadItemPreview(LibraryItem item)
        {
            try
            {
                item.LoadImage();
            }
            catch (Exception e)
            {
                Console.WriteLine("{1} Load failed: {0}", item.PreviewPath, e.Message);
                try
                {
                    item.PreviewImage = DrawToBitmap(item.Model, world);
                }
                catch (Exception e2)
                {
                    ImageTarget.GraphicsDevice.SetRenderTarget(null);
                    Console.WriteLine("Draw failed: {0}", e2.Message);
                }
            }
        }

        /// <summary>
        /// FileMode.Create overwrites an existing file; the default path is the one Load reads.
        /// </summary>
        public void Save(String path = Path)
        {
            using (FileStream serStream = new FileStream(path, FileMode.Create, FileAccess.Write))
            {
                XmlSerializer ser = new XmlSerializer(typeof(ModelLibrary));
                ser.Serialize(serStream, this);
            }
        }

        /// <summary>
        /// All three lists must be non-null here, as ForEach is called on each one.
        /// </summary>
        public void Dispose()
        {
            Action<LibraryItem> ac = (li =>
            {
                li.Dispose();
            });
            BackgroundItems.ForEach(ac);
            Platforms.ForEach(ac);
            Powerups.ForEach(ac);
            if (ImageTarget != null)
            {
                ImageTarget.Dispose();
            }
        }
    }
}
