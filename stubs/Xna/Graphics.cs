// Stand-in for the XNA Framework 4.0 graphics: no renderer. Clear fills the current target and a
// render target saves its pixels as PNG; sprite, model and primitive draws draw nothing, but the
// sprite batch checks its Begin and End as XNA's does.
using System;
using System.Collections.ObjectModel;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;

namespace Microsoft.Xna.Framework.Graphics
{
    public enum SurfaceFormat { Color }
    public enum DepthFormat { None, Depth16, Depth24, Depth24Stencil8 }
    public enum RenderTargetUsage { DiscardContents, PreserveContents, PlatformContents }
    public enum SpriteEffects { None }
    public enum PrimitiveType { TriangleList }

    public class BlendState
    {
        public static readonly BlendState Opaque = new BlendState();
        public static readonly BlendState AlphaBlend = new BlendState();
    }

    public class DepthStencilState
    {
        public static readonly DepthStencilState Default = new DepthStencilState();
    }

    public interface IGraphicsDeviceService
    {
        GraphicsDevice GraphicsDevice { get; }
    }

    public struct Viewport
    {
        public int X;
        public int Y;
        public int Width;
        public int Height;
        public float MinDepth;
        public float MaxDepth;

        public Viewport(int x, int y, int width, int height)
        {
            X = x;
            Y = y;
            Width = width;
            Height = height;
            MinDepth = 0f;
            MaxDepth = 1f;
        }

        public Vector3 Project(Vector3 source, Matrix projection, Matrix view, Matrix world)
        {
            float[] v = (world * view * projection).Transform(source);
            return new Vector3(
                (v[0] / v[3] + 1f) / 2f * Width + X,
                (1f - v[1] / v[3]) / 2f * Height + Y,
                v[2] / v[3] * (MaxDepth - MinDepth) + MinDepth);
        }

        public Vector3 Unproject(Vector3 source, Matrix projection, Matrix view, Matrix world)
        {
            var device = new Vector3(
                (source.X - X) / Width * 2f - 1f,
                1f - (source.Y - Y) / Height * 2f,
                (source.Z - MinDepth) / (MaxDepth - MinDepth));
            float[] v = Matrix.Invert(world * view * projection).Transform(device);
            return new Vector3(v[0] / v[3], v[1] / v[3], v[2] / v[3]);
        }
    }

    public class GraphicsDevice : IDisposable
    {
        private readonly Texture2D backBuffer;
        private RenderTarget2D renderTarget;

        public GraphicsDevice(int backBufferWidth, int backBufferHeight)
        {
            backBuffer = new Texture2D(this, backBufferWidth, backBufferHeight);
            Viewport = new Viewport(0, 0, backBufferWidth, backBufferHeight);
            BlendState = BlendState.Opaque;
            DepthStencilState = DepthStencilState.Default;
        }

        public Viewport Viewport { get; set; }
        public BlendState BlendState { get; set; }
        public DepthStencilState DepthStencilState { get; set; }

        /// <summary>
        /// Null sets the back buffer again. The viewport follows the target, as in XNA.
        /// </summary>
        public void SetRenderTarget(RenderTarget2D target)
        {
            renderTarget = target;
            Texture2D current = target ?? backBuffer;
            Viewport = new Viewport(0, 0, current.Width, current.Height);
        }

        public void Clear(Color color)
        {
            Texture2D target = renderTarget ?? backBuffer;
            for (int i = 0; i < target.Pixels.Length; i++)
                target.Pixels[i] = color;
        }

        /// <summary>
        /// Draws nothing in this stub. XNA draws the triangles into the current target with the
        /// applied effect.
        /// </summary>
        public void DrawUserIndexedPrimitives<T>(PrimitiveType primitiveType, T[] vertexData, int vertexOffset, int numVertices, short[] indexData, int indexOffset, int primitiveCount)
        {
        }

        /// <summary>
        /// There is no window to show the back buffer in.
        /// </summary>
        public void Present()
        {
        }

        public void Dispose()
        {
        }
    }

    public class Texture2D : IDisposable
    {
        internal Color[] Pixels;

        public Texture2D(GraphicsDevice graphicsDevice, int width, int height)
        {
            GraphicsDevice = graphicsDevice;
            Width = width;
            Height = height;
            Pixels = new Color[width * height];
        }

        public GraphicsDevice GraphicsDevice { get; private set; }
        public int Width { get; private set; }
        public int Height { get; private set; }
        public Rectangle Bounds { get { return new Rectangle(0, 0, Width, Height); } }

        public void SetData(Color[] data)
        {
            // Copies only as many colors as the texture holds, so a longer array is accepted here
            // and a shorter one makes Array.Copy throw. XNA's SetData rejects an array of the
            // wrong size either way.
            Array.Copy(data, Pixels, Pixels.Length);
        }

        public void Dispose()
        {
        }
    }

    public class RenderTarget2D : Texture2D
    {
        public RenderTarget2D(GraphicsDevice graphicsDevice, int width, int height, bool mipMap, SurfaceFormat preferredFormat, DepthFormat preferredDepthFormat)
            : this(graphicsDevice, width, height, mipMap, preferredFormat, preferredDepthFormat, 0, RenderTargetUsage.DiscardContents)
        {
        }

        public RenderTarget2D(GraphicsDevice graphicsDevice, int width, int height, bool mipMap, SurfaceFormat preferredFormat, DepthFormat preferredDepthFormat, int preferredMultiSampleCount, RenderTargetUsage usage)
            : base(graphicsDevice, width, height)
        {
            // The mipmap, format, depth format and usage arguments are dropped here, and the
            // multisample count is kept exactly as given. XNA keeps the format, depth format and
            // usage as properties of the target.
            MultiSampleCount = preferredMultiSampleCount;
        }

        public int MultiSampleCount { get; private set; }

        /// <summary>
        /// Writes a width x height PNG of the target's pixels, scaled by nearest neighbour.
        /// </summary>
        public void SaveAsPng(Stream stream, int width, int height)
        {
            var argb = new int[width * height];
            for (int y = 0; y < height; y++)
                for (int x = 0; x < width; x++)
                {
                    Color c = Pixels[(y * Height / height) * Width + x * Width / width];
                    argb[y * width + x] = (c.A << 24) | (c.R << 16) | (c.G << 8) | c.B;
                }
            using (var bitmap = new System.Drawing.Bitmap(width, height, PixelFormat.Format32bppArgb))
            {
                BitmapData data = bitmap.LockBits(new System.Drawing.Rectangle(0, 0, width, height), ImageLockMode.WriteOnly, PixelFormat.Format32bppArgb);
                for (int y = 0; y < height; y++)
                    Marshal.Copy(argb, y * width, data.Scan0 + y * data.Stride, width);
                bitmap.UnlockBits(data);
                bitmap.Save(stream, ImageFormat.Png);
            }
        }
    }

    /// <summary>
    /// Measures every character at a fixed size.
    /// </summary>
    public class SpriteFont
    {
        private const float CharWidth = 8f;
        private const float LineHeight = 16f;

        /// <summary>
        /// Any character is measured here. XNA's SpriteFont throws for a character the font lacks
        /// when it has no default character.
        /// </summary>
        public Vector2 MeasureString(string text)
        {
            string[] lines = text.Split('\n');
            int longest = 0;
            foreach (string line in lines)
                longest = Math.Max(longest, line.Length);
            return new Vector2(longest * CharWidth, lines.Length * LineHeight);
        }
    }

    public class SpriteBatch
    {
        private bool begun;

        public SpriteBatch(GraphicsDevice graphicsDevice)
        {
            GraphicsDevice = graphicsDevice;
        }

        public GraphicsDevice GraphicsDevice { get; private set; }

        public void Begin()
        {
            if (begun)
                throw new InvalidOperationException("Begin cannot be called again until End has been successfully called.");
            begun = true;
        }

        public void End()
        {
            CheckBegun("End");
            begun = false;
        }

        public void Draw(Texture2D texture, Rectangle destinationRectangle, Color color)
        {
            // Only the Begin check happens here, and nothing is drawn. XNA also throws for a null
            // texture and draws the batched sprites at End.
            CheckBegun("Draw");
        }

        public void Draw(Texture2D texture, Rectangle destinationRectangle, Rectangle? sourceRectangle, Color color)
        {
            CheckBegun("Draw");
        }

        public void Draw(Texture2D texture, Vector2 position, Rectangle? sourceRectangle, Color color, float rotation, Vector2 origin, Vector2 scale, SpriteEffects effects, float layerDepth)
        {
            CheckBegun("Draw");
        }

        public void DrawString(SpriteFont spriteFont, string text, Vector2 position, Color color)
        {
            CheckBegun("DrawString");
        }

        private void CheckBegun(string method)
        {
            if (!begun)
                throw new InvalidOperationException("Begin must be called successfully before " + method + " can be called.");
        }
    }

    public abstract class Effect : IDisposable
    {
        protected Effect(GraphicsDevice graphicsDevice)
        {
            GraphicsDevice = graphicsDevice;
        }

        public GraphicsDevice GraphicsDevice { get; private set; }

        public void Dispose()
        {
        }
    }

    public class BasicEffect : Effect
    {
        public BasicEffect(GraphicsDevice device) : base(device)
        {
            Alpha = 1f;
            DiffuseColor = Vector3.One;
            World = View = Projection = Matrix.Identity;
        }

        public Matrix World { get; set; }
        public Matrix View { get; set; }
        public Matrix Projection { get; set; }
        public Vector3 DiffuseColor { get; set; }
        public float Alpha { get; set; }

        /// <summary>
        /// Nothing is lit: there is no renderer.
        /// </summary>
        public void EnableDefaultLighting()
        {
        }
    }

    public class ModelBone
    {
        public int Index { get; internal set; }
        public Matrix Transform { get; internal set; }
    }

    public class ModelMesh
    {
        public ModelBone ParentBone { get; internal set; }
        public ReadOnlyCollection<Effect> Effects { get; internal set; }

        /// <summary>
        /// Draws nothing in this stub. XNA draws each mesh part with its effect.
        /// </summary>
        public void Draw()
        {
        }
    }

    /// <summary>
    /// A blank model: one bone and one mesh drawn with one BasicEffect.
    /// </summary>
    public class Model
    {
        public Model(GraphicsDevice graphicsDevice)
        {
            var bone = new ModelBone() { Index = 0, Transform = Matrix.Identity };
            Bones = new ReadOnlyCollection<ModelBone>(new[] { bone });
            var mesh = new ModelMesh() { ParentBone = bone, Effects = new ReadOnlyCollection<Effect>(new Effect[] { new BasicEffect(graphicsDevice) }) };
            Meshes = new ReadOnlyCollection<ModelMesh>(new[] { mesh });
        }

        public ReadOnlyCollection<ModelBone> Bones { get; private set; }
        public ReadOnlyCollection<ModelMesh> Meshes { get; private set; }

        /// <summary>
        /// The bones of the blank model have no parents, so each absolute transform is its own.
        /// </summary>
        public void CopyAbsoluteBoneTransformsTo(Matrix[] destinationBoneTransforms)
        {
            for (int i = 0; i < Bones.Count; i++)
                destinationBoneTransforms[i] = Bones[i].Transform;
        }

        public void Draw(Matrix world, Matrix view, Matrix projection)
        {
            var transforms = new Matrix[Bones.Count];
            CopyAbsoluteBoneTransformsTo(transforms);
            foreach (ModelMesh mesh in Meshes)
            {
                foreach (BasicEffect effect in mesh.Effects)
                {
                    effect.World = transforms[mesh.ParentBone.Index] * world;
                    effect.View = view;
                    effect.Projection = projection;
                }
                mesh.Draw();
            }
        }
    }
}
