// Stand-in for the XNA Framework 4.0 content manager: it checks that the asset's .xnb file is
// there and hands back a blank asset of the asked type; it decodes no file.
using System;
using System.IO;
using Microsoft.Xna.Framework.Graphics;

namespace Microsoft.Xna.Framework.Content
{
    public class ContentLoadException : Exception
    {
        public ContentLoadException(string message) : base(message)
        {
        }
    }

    public class ContentManager
    {
        private readonly IServiceProvider services;

        public ContentManager(IServiceProvider serviceProvider, string rootDirectory)
        {
            services = serviceProvider;
            RootDirectory = rootDirectory;
        }

        public string RootDirectory { get; set; }

        /// <summary>
        /// The asset name may use '\' or '/' between folders.
        /// </summary>
        public T Load<T>(string assetName)
        {
            string file = Path.Combine(RootDirectory, assetName.Replace('\\', '/')) + ".xnb";
            if (!File.Exists(file))
                throw new ContentLoadException(string.Format("Error loading \"{0}\". File not found.", assetName));

            var deviceService = services == null ? null : services.GetService(typeof(IGraphicsDeviceService)) as IGraphicsDeviceService;
            GraphicsDevice device = deviceService == null ? null : deviceService.GraphicsDevice;
            object asset;
            if (typeof(T) == typeof(Model))
                asset = new Model(device);
            else if (typeof(T) == typeof(Texture2D))
                asset = new Texture2D(device, 1, 1);
            else
                asset = Activator.CreateInstance(typeof(T), true);
            return (T)asset;
        }

        /// <summary>
        /// Nothing is cached, so there is nothing to release.
        /// </summary>
        public void Unload()
        {
        }
    }
}
