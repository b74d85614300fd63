using BrariTro.Episode1.Configuration;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace BrariTro.Episode1.Components
{
    /// <summary>
    /// A model from Content placed by its config. ReloadConfig loads the model through the game's
    /// content manager and takes the transforms again.
    /// </summary>
    public abstract class ModelComponent<TConfig> : DrawableGameComponent where TConfig : AVisibleComponentConfig
    {
        private Model model;
        private Matrix world;

        protected ModelComponent(GameBrariTro game, TConfig config) : base(game)
        {
            Config = config;
        }

        public TConfig Config { get; private set; }

        protected override void LoadContent()
        {
            ReloadConfig();
        }

        public void ReloadConfig()
        {
            model = Game.Content.Load<Model>(Config.ModelPath);
            foreach (ModelMesh mesh in model.Meshes)
            {
                foreach (BasicEffect effect in mesh.Effects)
                {
                    effect.EnableDefaultLighting();
                }
            }
            world = Config.Transforms.CreateTransform();
        }

        public override void Draw(GameTime gameTime)
        {
            if (model == null || !Visible)
                return;
            var game = (GameBrariTro)Game;
            model.Draw(world, game.ViewMatrix, game.ProjectionMatrix);
        }
    }

    /// <summary>
    /// inGame is false where the platform is only shown, as in the level builder.
    /// </summary>
    public class PlatformTile : ModelComponent<PlatformConfig>
    {
        public PlatformTile(GameBrariTro game, PlatformConfig config, bool inGame) : base(game, config)
        {
        }
    }

    /// <summary>
    /// index is the power-up's place in its level's list.
    /// </summary>
    public class PowerUp : ModelComponent<PowerUpConfig>
    {
        public PowerUp(GameBrariTro game, PowerUpConfig config, bool inGame, int index) : base(game, config)
        {
        }
    }

    public class BackgroundItem : ModelComponent<BackgroundItemConfig>
    {
        public BackgroundItem(GameBrariTro game, BackgroundItemConfig config) : base(game, config)
        {
        }
    }
}
