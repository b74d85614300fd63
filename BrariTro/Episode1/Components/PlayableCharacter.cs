using System.Collections.Generic;
using System.Linq;
using BrariTro.Episode1.Configuration;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace BrariTro.Episode1.Components
{
    /// <summary>
    /// The player's character, built from a Character preset: Param names its model and Textures
    /// its skins. It joins the game's components; the game's LoadAndConfigureCharacter loads it.
    /// The name is the one the game shows for the player.
    /// </summary>
    public class PlayableCharacter : DrawableGameComponent
    {
        private readonly ModelPreset preset;
        private readonly ContentManager content;
        private Model model;
        private List<Texture2D> textures;
        private Matrix[] bones;

        public PlayableCharacter(GameBrariTro game, string name, ModelPreset preset, ContentManager content) : base(game)
        {
            this.preset = preset;
            this.content = content;
            game.Components.Add(this);
        }

        protected override void LoadContent()
        {
            model = content.Load<Model>(preset.Param);
            textures = (preset.Textures ?? new List<TextureItem>()).Select(t => content.Load<Texture2D>(t.Path)).ToList();
            bones = new Matrix[model.Bones.Count];
        }

        /// <summary>
        /// direction -1 turns the character to the left; rotation is in degrees about Z; offset
        /// comes first.
        /// </summary>
        public Matrix ConstructMatrix(Vector2 position, int direction, int rotation, Matrix offset)
        {
            return offset
                * Matrix.CreateRotationY(direction < 0 ? MathHelper.Pi : 0f)
                * Matrix.CreateRotationZ(MathHelper.ToRadians(rotation))
                * Matrix.CreateTranslation(new Vector3(position, 0f));
        }

        /// <summary>
        /// Takes the model's current pose.
        /// </summary>
        public void SetBones()
        {
            model.CopyAbsoluteBoneTransformsTo(bones);
        }

        public void DrawModelItself(Matrix world, float scale)
        {
            var game = (GameBrariTro)Game;
            foreach (ModelMesh mesh in model.Meshes)
            {
                foreach (BasicEffect effect in mesh.Effects)
                {
                    effect.EnableDefaultLighting();
                    effect.World = bones[mesh.ParentBone.Index] * Matrix.CreateScale(scale) * world;
                    effect.View = game.ViewMatrix;
                    effect.Projection = game.ProjectionMatrix;
                }
                mesh.Draw();
            }
        }
    }
}
