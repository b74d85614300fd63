using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using BrariTro.Episode1.Components.Particles.ParticleSystems;
using BrariTro.Episode1.Levels;
using Microsoft.Xna.Framework;

namespace BrariTro.Episode1.Configuration
{
    /// <summary>
    /// Everything a level file holds. Paths are Content asset names.
    /// </summary>
    public class LevelConfig
    {
        public string BackgroundPath { get; set; }
        public string MusicPath { get; set; }
        public FluidDeathConfig Fluid { get; set; }
        public List<PlatformConfig> Platforms { get; set; }
        public List<PowerUpConfig> PowerUpConfigs { get; set; }
        public List<BackgroundItemConfig> BackgroundItems { get; set; }
        public List<Vector2> Respawns { get; set; }
        public List<ParticleEffectGenerator> Particles { get; set; }

        public static Level LoadLevel(string path, GameBrariTro game, bool inGame)
        {
            using (FileStream file = File.OpenRead(path))
            {
                var config = (LevelConfig)new XmlSerializer(typeof(LevelConfig)).Deserialize(file);
                return new Level(game, config, inGame);
            }
        }

        public void SaveLevel(string file)
        {
            using (var stream = new FileStream(file, FileMode.Create, FileAccess.Write))
            {
                new XmlSerializer(typeof(LevelConfig)).Serialize(stream, this);
            }
        }
    }
}
