using System;
using System.Linq;
using BrariTro.Episode1.Components;
using BrariTro.Episode1.Configuration;
using BrariTro.Episode1.Levels;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace BrariTro.Episode1
{
    /// <summary>
    /// The game as the level builder runs it: its camera, presets and components, on a device
    /// that the host hands in.
    /// </summary>
    public class GameBrariTro : Game
    {
        public const string ModelCollectorPath = "Configuration/ModelCollector.xml";

        public GameBrariTro(GraphicsDevice graphicsDevice)
        {
            GraphicsDevice = graphicsDevice;
            ModelPresets = ModelCollector.Deserialize(ModelCollectorPath);
        }

        public SpriteBatch SpriteBatch { get; set; }
        public Matrix ViewMatrix { get; private set; }
        public Matrix ProjectionMatrix { get; private set; }
        public ModelCollector ModelPresets { get; private set; }

        /// <summary>
        /// The default camera with the given aspect ratio.
        /// </summary>
        public void InitializeMatrices(float aspectRatio)
        {
            InitializeMatrices(new CameraConfig().CameraLookAt(), new PerspectiveConfig() { AspectRatio = aspectRatio }.PerspectiveFiledOfView());
        }

        public void InitializeMatrices(Matrix view, Matrix projection)
        {
            ViewMatrix = view;
            ProjectionMatrix = projection;
        }

        public Vector2 WorldToScreenPosition(Vector3 position)
        {
            Vector3 screen = GraphicsDevice.Viewport.Project(position, ProjectionMatrix, ViewMatrix, Matrix.Identity);
            return new Vector2(screen.X, screen.Y);
        }

        /// <summary>
        /// The point of the z = 0 plane under the screen position.
        /// </summary>
        public Vector3 ScreenToWorldPosition(Vector2 position)
        {
            Viewport viewport = GraphicsDevice.Viewport;
            Vector3 near = viewport.Unproject(new Vector3(position, 0f), ProjectionMatrix, ViewMatrix, Matrix.Identity);
            Vector3 far = viewport.Unproject(new Vector3(position, 1f), ProjectionMatrix, ViewMatrix, Matrix.Identity);
            return near + (far - near) * (near.Z / (near.Z - far.Z));
        }

        /// <summary>
        /// Loads the content of the components of the given type through this manager, which also
        /// serves the components made later.
        /// </summary>
        public void LoadComponents(ContentManager content, Type componentType)
        {
            Content = content;
            foreach (GameComponent component in Components.Where(componentType.IsInstanceOfType).ToList())
            {
                component.Initialize();
            }
        }

        /// <summary>
        /// The game's menus offer the given presets; in the builder they show nothing of the level.
        /// </summary>
        public void InjectAndInitMenu(Level level, ModelCollector presets)
        {
            ModelPresets = presets;
        }

        public void LoadAndConfigureCharacter()
        {
            foreach (PlayableCharacter character in Components.OfType<PlayableCharacter>().ToList())
            {
                character.Initialize();
            }
        }
    }
}
