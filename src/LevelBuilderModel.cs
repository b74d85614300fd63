/*
 * Wraps a loaded model and a sphere or cube primitive as one placeable level-builder object. A
 * constructor caches the model's absolute bone transforms and chooses the primitive. Update turns
 * a position and radius into worldMatrix. Draw renders either the model meshes or the primitive
 * with the game's view and projection. Update should run before Draw, or worldMatrix keeps its
 * default value.
 */
using System;

namespace BrariTro.LevelBuilder
{
    using BrariTro.Episode1;
    using BrariTro.Episode1.Primitives3D;
    using Microsoft.Xna.Framework;
    using Microsoft.Xna.Framework.Graphics;

    public class LevelBuilderModel
    {
        public GameBrariTro game;

        public Model model;

        /// <summary>
        /// Holds one absolute transform per bone, indexed by bone index, and is filled once in the
        /// constructor.
        /// </summary>
        Matrix[] transforms;
        
        public Vector3 position;

        public Vector3 scale;

        public Matrix worldMatrix;

        public Vector3 color;

        public Texture2D Texture;

        public GeometricPrimitive PrimitiveObject;

        /// <summary>
        /// Defaults to false, so Draw uses the primitive unless this is set.
        /// </summary>
        public bool PrimaryDraw;

        public float Alpha
        {
            get;
            set;
        }

        public int SpriteSize = 20;

        public LevelBuilderModel(GameBrariTro game, Model model, Vector3 color, float alpha = 1.0f, bool sphere = true)
        {
            this.Alpha = alpha;
            this.game = game;
            this.model = model;

            // The constructor reads model.Bones, so a null model fails here, and Draw's null check
            // only matters if the field is cleared later.
            transforms = new Matrix[this.model.Bones.Count];
            this.model.CopyAbsoluteBoneTransformsTo(transforms);

            this.color = color;

            if (sphere)
            {
                PrimitiveObject = new SpherePrimitive(this.game.GraphicsDevice);
            }
            else
            {
                PrimitiveObject = new CubePrimitive(this.game.GraphicsDevice);
            }
        }

        public LevelBuilderModel(GameBrariTro game, Model model, Vector3 color, Texture2D texture, int size, bool sphere = true)
        {
            // This overload always starts fully opaque rather than taking an alpha argument.
            this.Alpha = 1.0f;
            this.game = game;
            this.model = model;

            transforms = new Matrix[this.model.Bones.Count];
            this.model.CopyAbsoluteBoneTransformsTo(transforms);

            this.color = color;
            this.Texture = texture;
            this.SpriteSize = size;
            if (sphere)
            {
                PrimitiveObject = new SpherePrimitive(this.game.GraphicsDevice);
            }
            else
            {
                PrimitiveObject = new CubePrimitive(this.game.GraphicsDevice);
            }
        }

        public void Update(Vector2 pos, float radius)
        {
            Update(new Vector3(pos, 0), radius);
        }

        public void Update(Vector3 position, float radius)
        {
            this.position = position;
            // The radius is doubled into a uniform scale, so a radius of 3 gives a scale of (6, 6,
            // 6).
            scale = new Vector3(radius * 2, radius * 2, radius * 2);

            // Scaling comes before translation, so the object is sized about its own origin and
            // then moved to position.
            worldMatrix = Matrix.CreateScale(scale) * Matrix.CreateTranslation(position);
        }

        public void Draw()
        {
            if (PrimaryDraw && model != null)
            {
                foreach (var mesh in model.Meshes)
                {
                    foreach (BasicEffect effect in mesh.Effects)
                    {
                        effect.Alpha = Alpha;
                        effect.EnableDefaultLighting();
                        // The mesh's bone transform is applied first, then the object's placement.
                        effect.World = transforms[mesh.ParentBone.Index] * worldMatrix;
                        effect.View = game.ViewMatrix;
                        effect.Projection = game.ProjectionMatrix;
                    }
                    mesh.Draw();
                }
            }
            else
            {
                // The Vector3 color becomes an opaque Color, and Alpha is not applied on this
                // path.
                PrimitiveObject.Draw(worldMatrix, game.ViewMatrix, game.ProjectionMatrix, new Color(color));
            }
        }

    }
}
