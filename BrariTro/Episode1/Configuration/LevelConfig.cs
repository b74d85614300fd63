/*
 * Holds the serialized description of a level and moves it to and from XML through XmlFile.
 * LoadLevel reads a file and builds a Level from it, and SaveLevel writes this config back.
 */
using System.Collections.Generic;
using BrariTro.Episode1.Components.Particles.ParticleSystems;
using BrariTro.Episode1.Levels;
using BrariTro.Util;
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
            // The Level constructor creates its components from the freshly read config. They are
            // not yet added to the game, so the caller still has to call the returned level's
            // Initialize.
            return new Level(game, (LevelConfig)XmlFile.Read(typeof(LevelConfig), path), inGame);
        }

        public void SaveLevel(string file)
        {
            XmlFile.Write(file, this);
        }
    }
}
