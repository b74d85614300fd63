using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using BrariTro.Util;

namespace BrariTro.Episode1.Configuration
{
    public enum ModelPresetType
    {
        Character,
        Level
    }

    /// <summary>
    /// A named resource of the game. Param is what the preset points to: the model asset of a
    /// character, the level file of a level.
    /// </summary>
    public class ModelPreset
    {
        public ModelPresetType PresetType { get; set; }
        public string ModelName { get; set; }
        public string PreviewPath { get; set; }
        public string Param { get; set; }
        public List<TextureItem> Textures { get; set; }

        public override string ToString()
        {
            return string.Format("{0} ({1})", ModelName, PresetType);
        }
    }

    /// <summary>
    /// The game's list of presets, kept in Configuration/ModelCollector.xml.
    /// </summary>
    [XmlRoot("ModelCollector")]
    public class ModelCollector : List<ModelPreset>
    {
        /// <summary>
        /// The preset with this ModelName; throws when there is none.
        /// </summary>
        public ModelPreset this[string name]
        {
            get { return this.First(p => p.ModelName == name); }
        }

        public static ModelCollector Deserialize(string path)
        {
            return (ModelCollector)XmlFile.Read(typeof(ModelCollector), path);
        }

        public void SaveXML(string path)
        {
            XmlFile.Write(path, this);
        }
    }
}
