/*
 * Loads the fluid's textures through the game's content manager when the component loads. Each
 * frame it draws them as equal-width tiles in a strip along the bottom of the viewport, in list
 * order from left to right.
 */
using System.Collections.Generic;
using System.Linq;
using BrariTro.Episode1.Configuration;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace BrariTro.Episode1.Components
{
    /// <summary>
    /// The deadly fluid along the bottom of the level, drawn with its textures side by side.
    /// </summary>
    public class FluidDeath : DrawableGameComponent
    {
        /// <summary>
        /// Height of the strip in pixels, measured up from the viewport's bottom edge.
        /// </summary>
        private const int Depth = 40;
        private List<Texture2D> textures = new List<Texture2D>();

        public FluidDeath(GameBrariTro game, FluidDeathConfig config) : base(game)
        {
            Config = config;
        }

        public FluidDeathConfig Config { get; private set; }

        protected override void LoadContent()
        {
            textures = Config.TexturePaths.Select(t => Game.Content.Load<Texture2D>(t.Path)).ToList();
        }

        public override void Draw(GameTime gameTime)
        {
            // Keeps the width division below from dividing by zero.
            if (textures.Count == 0)
                return;
            SpriteBatch batch = ((GameBrariTro)Game).SpriteBatch;
            Viewport viewport = GraphicsDevice.Viewport;
            // This is integer division. For a 1280-pixel viewport and three textures, each tile is
            // 426 wide and the right-most 2 pixels stay bare.
            int width = viewport.Width / textures.Count;
            batch.Begin();
            for (int i = 0; i < textures.Count; i++)
            {
                batch.Draw(textures[i], new Rectangle(i * width, viewport.Height - Depth, width, Depth), Color.White);
            }
            batch.End();
        }
    }
}
