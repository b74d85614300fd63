using Microsoft.Xna.Framework;

namespace BrariTro.Episode1.Configuration
{
    /// <summary>
    /// Starts at the game's default camera: 8.5 units in front of the origin, which shows about
    /// 11 x 7 units of the z = 0 plane.
    /// </summary>
    public class CameraConfig
    {
        public CameraConfig()
        {
            Position = new Vector3(0f, 0f, 8.5f);
            Target = Vector3.Zero;
            Up = Vector3.Up;
        }

        public Vector3 Position { get; set; }
        public Vector3 Target { get; set; }
        public Vector3 Up { get; set; }

        public Matrix CameraLookAt()
        {
            return Matrix.CreateLookAt(Position, Target, Up);
        }
    }

    /// <summary>
    /// FieldOfView is in degrees.
    /// </summary>
    public class PerspectiveConfig
    {
        public PerspectiveConfig()
        {
            FieldOfView = 45f;
            AspectRatio = 16f / 9f;
            NearPlane = 0.1f;
            FarPlane = 1000f;
        }

        public float FieldOfView { get; set; }
        public float AspectRatio { get; set; }
        public float NearPlane { get; set; }
        public float FarPlane { get; set; }

        public Matrix PerspectiveFiledOfView()
        {
            return Matrix.CreatePerspectiveFieldOfView(MathHelper.ToRadians(FieldOfView), AspectRatio, NearPlane, FarPlane);
        }
    }
}
