// Stand-in for the XNA Framework 4.0 math types. The math is real; the public fields serialize
// with XmlSerializer as XNA's do.
using System;
using System.ComponentModel;
using Microsoft.Xna.Framework.Design;

namespace Microsoft.Xna.Framework
{
    public static class MathHelper
    {
        public const float Pi = (float)Math.PI;
        public const float PiOver2 = (float)(Math.PI / 2);
        public const float PiOver4 = (float)(Math.PI / 4);

        public static float ToRadians(float degrees)
        {
            return degrees * Pi / 180f;
        }
    }

    [TypeConverter(typeof(MathTypeConverter))]
    public struct Point
    {
        public int X;
        public int Y;

        public Point(int x, int y)
        {
            X = x;
            Y = y;
        }
    }

    [TypeConverter(typeof(MathTypeConverter))]
    public struct Rectangle
    {
        public int X;
        public int Y;
        public int Width;
        public int Height;

        public Rectangle(int x, int y, int width, int height)
        {
            X = x;
            Y = y;
            Width = width;
            Height = height;
        }

        public int Right { get { return X + Width; } }
        public int Bottom { get { return Y + Height; } }

        public override string ToString()
        {
            return string.Format("{{X:{0} Y:{1} Width:{2} Height:{3}}}", X, Y, Width, Height);
        }
    }

    [TypeConverter(typeof(MathTypeConverter))]
    public struct Vector2
    {
        public float X;
        public float Y;

        public Vector2(float x, float y)
        {
            X = x;
            Y = y;
        }

        public static Vector2 Zero { get { return new Vector2(); } }

        public float Length()
        {
            return (float)Math.Sqrt(X * X + Y * Y);
        }

        public static float Distance(Vector2 a, Vector2 b)
        {
            return (a - b).Length();
        }

        public static Vector2 operator -(Vector2 a, Vector2 b) { return new Vector2(a.X - b.X, a.Y - b.Y); }

        public override string ToString()
        {
            return string.Format("{{X:{0} Y:{1}}}", X, Y);
        }
    }

    [TypeConverter(typeof(MathTypeConverter))]
    public struct Vector3
    {
        public float X;
        public float Y;
        public float Z;

        public Vector3(float x, float y, float z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        public Vector3(float value) : this(value, value, value)
        {
        }

        public Vector3(Vector2 value, float z) : this(value.X, value.Y, z)
        {
        }

        public static Vector3 Zero { get { return new Vector3(); } }
        public static Vector3 One { get { return new Vector3(1f); } }
        public static Vector3 Up { get { return new Vector3(0f, 1f, 0f); } }

        public float Length()
        {
            return (float)Math.Sqrt(Dot(this, this));
        }

        public static Vector3 Normalize(Vector3 v)
        {
            return v * (1f / v.Length());
        }

        public static float Dot(Vector3 a, Vector3 b)
        {
            return a.X * b.X + a.Y * b.Y + a.Z * b.Z;
        }

        public static Vector3 Cross(Vector3 a, Vector3 b)
        {
            return new Vector3(a.Y * b.Z - a.Z * b.Y, a.Z * b.X - a.X * b.Z, a.X * b.Y - a.Y * b.X);
        }

        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.X + b.X, a.Y + b.Y, a.Z + b.Z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.X - b.X, a.Y - b.Y, a.Z - b.Z); }
        public static Vector3 operator -(Vector3 a) { return new Vector3(-a.X, -a.Y, -a.Z); }
        public static Vector3 operator *(Vector3 a, float s) { return new Vector3(a.X * s, a.Y * s, a.Z * s); }

        public override string ToString()
        {
            return string.Format("{{X:{0} Y:{1} Z:{2}}}", X, Y, Z);
        }
    }

    /// <summary>
    /// Row-vector layout as in XNA: a point is transformed as v * M, and translation sits in
    /// M41..M43.
    /// </summary>
    public struct Matrix
    {
        public float M11, M12, M13, M14;
        public float M21, M22, M23, M24;
        public float M31, M32, M33, M34;
        public float M41, M42, M43, M44;

        public static Matrix Identity
        {
            get { return new Matrix() { M11 = 1f, M22 = 1f, M33 = 1f, M44 = 1f }; }
        }

        public static Matrix CreateScale(float scale)
        {
            return CreateScale(scale, scale, scale);
        }

        public static Matrix CreateScale(Vector3 scale)
        {
            return CreateScale(scale.X, scale.Y, scale.Z);
        }

        public static Matrix CreateScale(float x, float y, float z)
        {
            return new Matrix() { M11 = x, M22 = y, M33 = z, M44 = 1f };
        }

        public static Matrix CreateTranslation(Vector3 position)
        {
            Matrix m = Identity;
            m.M41 = position.X;
            m.M42 = position.Y;
            m.M43 = position.Z;
            return m;
        }

        public static Matrix CreateRotationX(float radians)
        {
            float c = (float)Math.Cos(radians), s = (float)Math.Sin(radians);
            return new Matrix() { M11 = 1f, M22 = c, M23 = s, M32 = -s, M33 = c, M44 = 1f };
        }

        public static Matrix CreateRotationY(float radians)
        {
            float c = (float)Math.Cos(radians), s = (float)Math.Sin(radians);
            return new Matrix() { M11 = c, M13 = -s, M22 = 1f, M31 = s, M33 = c, M44 = 1f };
        }

        public static Matrix CreateRotationZ(float radians)
        {
            float c = (float)Math.Cos(radians), s = (float)Math.Sin(radians);
            return new Matrix() { M11 = c, M12 = s, M21 = -s, M22 = c, M33 = 1f, M44 = 1f };
        }

        public static Matrix CreateLookAt(Vector3 position, Vector3 target, Vector3 up)
        {
            Vector3 z = Vector3.Normalize(position - target);
            Vector3 x = Vector3.Normalize(Vector3.Cross(up, z));
            Vector3 y = Vector3.Cross(z, x);
            return new Matrix()
            {
                M11 = x.X, M12 = y.X, M13 = z.X,
                M21 = x.Y, M22 = y.Y, M23 = z.Y,
                M31 = x.Z, M32 = y.Z, M33 = z.Z,
                M41 = -Vector3.Dot(x, position), M42 = -Vector3.Dot(y, position), M43 = -Vector3.Dot(z, position),
                M44 = 1f
            };
        }

        /// <summary>
        /// XNA's version throws ArgumentOutOfRangeException when fieldOfView is not between 0 and
        /// Pi, when either plane distance is not positive, or when nearPlane is not less than
        /// farPlane. This stub checks none of them and just computes the matrix, so bad arguments
        /// give infinities or NaN instead of an exception.
        /// </summary>
        public static Matrix CreatePerspectiveFieldOfView(float fieldOfView, float aspectRatio, float nearPlane, float farPlane)
        {
            float yScale = 1f / (float)Math.Tan(fieldOfView / 2);
            return new Matrix()
            {
                M11 = yScale / aspectRatio,
                M22 = yScale,
                M33 = farPlane / (nearPlane - farPlane),
                M34 = -1f,
                M43 = nearPlane * farPlane / (nearPlane - farPlane)
            };
        }

        public static Matrix operator *(Matrix a, Matrix b)
        {
            float[,] x = a.ToArray(), y = b.ToArray(), r = new float[4, 4];
            for (int i = 0; i < 4; i++)
                for (int j = 0; j < 4; j++)
                    for (int k = 0; k < 4; k++)
                        r[i, j] += x[i, k] * y[k, j];
            return FromArray(r);
        }

        /// <summary>
        /// Gauss-Jordan elimination with partial pivoting.
        /// </summary>
        public static Matrix Invert(Matrix matrix)
        {
            float[,] a = matrix.ToArray(), r = Identity.ToArray();
            for (int c = 0; c < 4; c++)
            {
                int pivot = c;
                for (int i = c + 1; i < 4; i++)
                    if (Math.Abs(a[i, c]) > Math.Abs(a[pivot, c]))
                        pivot = i;
                for (int j = 0; j < 4; j++)
                {
                    float t = a[c, j]; a[c, j] = a[pivot, j]; a[pivot, j] = t;
                    t = r[c, j]; r[c, j] = r[pivot, j]; r[pivot, j] = t;
                }
                float d = a[c, c];
                for (int j = 0; j < 4; j++)
                {
                    a[c, j] /= d;
                    r[c, j] /= d;
                }
                for (int i = 0; i < 4; i++)
                {
                    if (i == c) continue;
                    float f = a[i, c];
                    for (int j = 0; j < 4; j++)
                    {
                        a[i, j] -= f * a[c, j];
                        r[i, j] -= f * r[c, j];
                    }
                }
            }
            return FromArray(r);
        }

        /// <summary>
        /// Transforms (x, y, z, 1) and returns x, y, z and w before the perspective divide.
        /// </summary>
        internal float[] Transform(Vector3 v)
        {
            return new float[]
            {
                v.X * M11 + v.Y * M21 + v.Z * M31 + M41,
                v.X * M12 + v.Y * M22 + v.Z * M32 + M42,
                v.X * M13 + v.Y * M23 + v.Z * M33 + M43,
                v.X * M14 + v.Y * M24 + v.Z * M34 + M44
            };
        }

        private float[,] ToArray()
        {
            return new float[,] { { M11, M12, M13, M14 }, { M21, M22, M23, M24 }, { M31, M32, M33, M34 }, { M41, M42, M43, M44 } };
        }

        private static Matrix FromArray(float[,] r)
        {
            return new Matrix()
            {
                M11 = r[0, 0], M12 = r[0, 1], M13 = r[0, 2], M14 = r[0, 3],
                M21 = r[1, 0], M22 = r[1, 1], M23 = r[1, 2], M24 = r[1, 3],
                M31 = r[2, 0], M32 = r[2, 1], M33 = r[2, 2], M34 = r[2, 3],
                M41 = r[3, 0], M42 = r[3, 1], M43 = r[3, 2], M44 = r[3, 3]
            };
        }
    }
}
