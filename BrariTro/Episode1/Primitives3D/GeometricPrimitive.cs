/*
 * Builds simple meshes on the CPU and draws them without vertex buffers. A subclass constructor
 * appends vertices with AddVertex and indices with AddIndex, using CurrentVertex to know where its
 * next vertices start. It then calls InitializePrimitive once, which snapshots both lists into
 * arrays and creates a lit BasicEffect. Draw sets the matrices and colour on that effect and sends
 * the arrays to the device.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace BrariTro.Episode1.Primitives3D
{
    public struct VertexPositionNormal
    {
        public Vector3 Position;
        public Vector3 Normal;

        public VertexPositionNormal(Vector3 position, Vector3 normal)
        {
            Position = position;
            Normal = normal;
        }
    }

    /// <summary>
    /// An indexed triangle list drawn through a BasicEffect. Subclasses add their vertices and
    /// indices, then call InitializePrimitive.
    /// </summary>
    public abstract class GeometricPrimitive : IDisposable
    {
        private readonly List<VertexPositionNormal> vertices = new List<VertexPositionNormal>();
        private readonly List<short> indices = new List<short>();
        private VertexPositionNormal[] vertexArray;
        private short[] indexArray;
        private GraphicsDevice device;
        private BasicEffect effect;

        /// <summary>
        /// This is the index the next added vertex will get, so a subclass can write indices before
        /// adding the vertices they point to.
        /// </summary>
        protected int CurrentVertex { get { return vertices.Count; } }

        protected void AddVertex(Vector3 position, Vector3 normal)
        {
            vertices.Add(new VertexPositionNormal(position, normal));
        }

        protected void AddIndex(int index)
        {
            // Indices are stored as 16-bit signed values, so usable vertex indices run from 0 to
            // 32767.
            indices.Add((short)index);
        }

        protected void InitializePrimitive(GraphicsDevice graphicsDevice)
        {
            device = graphicsDevice;
            // The lists are snapshotted here, and vertices or indices added afterwards are not
            // drawn.
            vertexArray = vertices.ToArray();
            indexArray = indices.ToArray();
            effect = new BasicEffect(graphicsDevice);
            effect.EnableDefaultLighting();
        }

        /// <summary>
        /// The colour's alpha sets the effect's transparency.
        /// </summary>
        public void Draw(Matrix world, Matrix view, Matrix projection, Color color)
        {
            effect.World = world;
            effect.View = view;
            effect.Projection = projection;
            effect.DiffuseColor = color.ToVector3();
            // An alpha byte of 128 gives 128 / 255, about 0.5 opacity.
            effect.Alpha = color.A / 255f;
            // The triangle count is the index count over three, so a cube's 36 indices give 12
            // triangles.
            device.DrawUserIndexedPrimitives(PrimitiveType.TriangleList, vertexArray, 0, vertexArray.Length, indexArray, 0, indexArray.Length / 3);
        }

        public void Dispose()
        {
            effect.Dispose();
        }
    }

    /// <summary>
    /// A cube of the given edge centred on the origin: four vertices and two triangles a face.
    /// </summary>
    public class CubePrimitive : GeometricPrimitive
    {
        public CubePrimitive(GraphicsDevice graphicsDevice, float size = 1f)
        {
            Vector3[] normals =
            {
                new Vector3(0, 0, 1), new Vector3(0, 0, -1), new Vector3(1, 0, 0),
                new Vector3(-1, 0, 0), new Vector3(0, 1, 0), new Vector3(0, -1, 0)
            };
            foreach (Vector3 normal in normals)
            {
                // Rotating the components gives a unit vector perpendicular to the normal. For
                // (0,0,1), side1 is (0,1,0) and side2 is normal × side1 = (-1,0,0).
                Vector3 side1 = new Vector3(normal.Y, normal.Z, normal.X);
                Vector3 side2 = Vector3.Cross(normal, side1);
                int first = CurrentVertex;
                // Written before the four vertices exist, these form triangles (0,1,2) and (0,2,3)
                // of the face.
                AddIndex(first);
                AddIndex(first + 1);
                AddIndex(first + 2);
                AddIndex(first);
                AddIndex(first + 2);
                AddIndex(first + 3);
                // Each corner is normal ± side1 ± side2 times half the edge. For size 1 on the +Z
                // face, this first corner is (0.5,-0.5,0.5).
                AddVertex((normal - side1 - side2) * (size / 2), normal);
                AddVertex((normal - side1 + side2) * (size / 2), normal);
                AddVertex((normal + side1 + side2) * (size / 2), normal);
                AddVertex((normal + side1 - side2) * (size / 2), normal);
            }
            InitializePrimitive(graphicsDevice);
        }
    }

    /// <summary>
    /// A sphere of the given diameter centred on the origin, made of rings of latitude between
    /// two poles.
    /// </summary>
    public class SpherePrimitive : GeometricPrimitive
    {
        public SpherePrimitive(GraphicsDevice graphicsDevice, float diameter = 1f, int tessellation = 16)
        {
            // A tessellation of 16 gives 16 latitude bands and 32 vertices around each ring.
            int rings = tessellation;
            int segments = tessellation * 2;
            float radius = diameter / 2;

            // The bottom pole is vertex 0, the rings follow, and the top pole is added last.
            AddVertex(-Vector3.Up * radius, -Vector3.Up);
            // The loop skips i = 0 and i = rings, which are the poles. For 16, that is 15 rings of
            // 32 vertices plus 2 poles, 482 vertices in all.
            for (int i = 1; i < rings; i++)
            {
                // Latitude rises from -π/2 at the bottom in steps of π/rings.
                float latitude = i * MathHelper.Pi / rings - MathHelper.PiOver2;
                for (int j = 0; j < segments; j++)
                {
                    float longitude = j * 2 * MathHelper.Pi / segments;
                    var normal = new Vector3(
                        (float)(Math.Cos(longitude) * Math.Cos(latitude)),
                        (float)Math.Sin(latitude),
                        (float)(Math.Sin(longitude) * Math.Cos(latitude)));
                    AddVertex(normal * radius, normal);
                }
            }
            AddVertex(Vector3.Up * radius, Vector3.Up);

            // With 482 vertices, the top pole is 481 and the last ring starts at top - segments =
            // 449.
            int top = CurrentVertex - 1;
            for (int j = 0; j < segments; j++)
            {
                // This wraps the last segment back to the ring's first vertex.
                int next = (j + 1) % segments;
                // Each pass adds one triangle from the bottom pole to the first ring and one from
                // the top pole to the last ring.
                AddIndex(0);
                AddIndex(1 + next);
                AddIndex(1 + j);
                AddIndex(top);
                AddIndex(top - segments + j);
                AddIndex(top - segments + next);
            }
            // Between rings-1 rings there are rings-2 bands of quads, each split into two
            // triangles. For 16, that is 14 bands, and the whole sphere has 960 triangles.
            for (int i = 0; i < rings - 2; i++)
            {
                for (int j = 0; j < segments; j++)
                {
                    int next = (j + 1) % segments;
                    int ring = 1 + i * segments, above = ring + segments;
                    AddIndex(ring + j);
                    AddIndex(ring + next);
                    AddIndex(above + j);
                    AddIndex(ring + next);
                    AddIndex(above + next);
                    AddIndex(above + j);
                }
            }
            InitializePrimitive(graphicsDevice);
        }
    }
}
