using System;
using System.Collections.Generic;
using System.Linq;
using BrariTro.Episode1.Components;
using BrariTro.Episode1.Configuration;
using Microsoft.Xna.Framework;

namespace BrariTro.Episode1.Levels
{
    /// <summary>
    /// The components of a level, built from its config. Initialize adds them to the game, whose
    /// LoadComponents loads their content; until then they draw nothing.
    /// </summary>
    public class Level : IDisposable
    {
        private readonly GameBrariTro game;
        private readonly bool inGame;

        /// <param name="inGame">false when the level is only shown, as in the level builder</param>
        public Level(GameBrariTro game, LevelConfig config, bool inGame)
        {
            this.game = game;
            this.inGame = inGame;
            Config = config;
            CreateItems();
        }

        public LevelConfig Config { get; private set; }
        public List<PlatformTile> PlatformModels { get; private set; }
        public List<PowerUp> PowerupItems { get; private set; }
        public List<BackgroundItem> BackgroundItems { get; private set; }
        public BackgroundItem BackgroundModel { get; private set; }
        public FluidDeath Fluid { get; private set; }

        private IEnumerable<DrawableGameComponent> Items
        {
            get
            {
                return new DrawableGameComponent[] { BackgroundModel, Fluid }
                    .Concat(PlatformModels).Concat(PowerupItems).Concat(BackgroundItems).ToList();
            }
        }

        private void CreateItems()
        {
            PlatformModels = Config.Platforms.Select(pc => new PlatformTile(game, pc, inGame)).ToList();
            PowerupItems = Config.PowerUpConfigs.Select((pc, i) => new PowerUp(game, pc, inGame, i)).ToList();
            BackgroundItems = Config.BackgroundItems.Select(bic => new BackgroundItem(game, bic)).ToList();
            BackgroundModel = new BackgroundItem(game, new BackgroundItemConfig() { ModelPath = Config.BackgroundPath });
            Fluid = new FluidDeath(game, Config.Fluid);
        }

        public void Initialize()
        {
            game.Components.AddRange(Items);
        }

        /// <summary>
        /// Rebuilds every component from the config and loads it.
        /// </summary>
        public void ReloadConfig()
        {
            Dispose();
            CreateItems();
            Initialize();
            foreach (DrawableGameComponent item in Items)
            {
                item.Initialize();
            }
        }

        public void Dispose()
        {
            foreach (DrawableGameComponent item in Items)
            {
                item.Dispose();
            }
        }
    }
}
