// Stand-in for the XNA Framework 4.0 game classes: a game holds its device, content manager and
// components; it runs no game loop.
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace Microsoft.Xna.Framework
{
    public class GameTime
    {
    }

    public class Game
    {
        public Game()
        {
            Components = new List<GameComponent>();
        }

        public List<GameComponent> Components { get; private set; }

        public ContentManager Content { get; set; }

        public GraphicsDevice GraphicsDevice { get; protected set; }
    }

    public class GameComponent : IDisposable
    {
        public GameComponent(Game game)
        {
            Game = game;
        }

        public Game Game { get; private set; }

        public virtual void Initialize()
        {
        }

        /// <summary>
        /// A disposed component leaves its game's component list.
        /// </summary>
        public void Dispose()
        {
            Game.Components.Remove(this);
        }
    }

    public class DrawableGameComponent : GameComponent
    {
        public DrawableGameComponent(Game game) : base(game)
        {
            Visible = true;
        }

        public bool Visible { get; set; }

        public GraphicsDevice GraphicsDevice { get { return Game.GraphicsDevice; } }

        /// <summary>
        /// Loads the content, as XNA does once the device exists.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            LoadContent();
        }

        protected virtual void LoadContent()
        {
        }

        public virtual void Draw(GameTime gameTime)
        {
        }
    }
}
