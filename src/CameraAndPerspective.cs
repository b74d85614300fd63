using System.ComponentModel;
using BrariTro.Episode1.Configuration;

namespace BrariTro.LevelBuilder
{
    /// <summary>
    /// The camera edited in the camera panel; it starts at the game's default camera.
    /// </summary>
    public class CameraAndPerspective
    {
        public CameraAndPerspective()
        {
            CameraConfig = new CameraConfig();
            PerspectiveConfig = new PerspectiveConfig();
        }

        [TypeConverter(typeof(ExpandableObjectConverter))]
        public CameraConfig CameraConfig { get; set; }

        [TypeConverter(typeof(ExpandableObjectConverter))]
        public PerspectiveConfig PerspectiveConfig { get; set; }
    }
}
