using System.Collections.Generic;
using System.ComponentModel;
using BrariTro.Util;

namespace BrariTro.Episode1.Configuration
{
    /// <summary>
    /// A component drawn with a model from Content, placed by its transforms.
    /// </summary>
    public abstract class AVisibleComponentConfig
    {
        protected AVisibleComponentConfig()
        {
            Transforms = new MatrixTransforms();
        }

        public string ModelPath { get; set; }
        public MatrixTransforms Transforms { get; set; }
    }

    /// <summary>
    /// Width and Height give the platform's box in world units.
    /// </summary>
    public class PlatformConfig : AVisibleComponentConfig
    {
        public string Name { get; set; }
        public float Width { get; set; }
        public float Height { get; set; }
    }

    public class PowerUpConfig : AVisibleComponentConfig
    {
    }

    public class BackgroundItemConfig : AVisibleComponentConfig
    {
    }

    /// <summary>
    /// A texture in Content.
    /// </summary>
    public class TextureItem
    {
        public string Path { get; set; }
    }

    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class FluidDeathConfig
    {
        public List<TextureItem> TexturePaths { get; set; }
        public string WaterPath { get; set; }
    }
}
