using System.ComponentModel;
using Microsoft.Xna.Framework;

namespace BrariTro.Util
{
    /// <summary>
    /// Placement of a model: scale, rotation in degrees about X, Y and Z, and translation.
    /// </summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class MatrixTransforms
    {
        public MatrixTransforms()
        {
            Scale = Vector3.One;
        }

        public Vector3 Rotation { get; set; }
        public Vector3 Scale { get; set; }
        public Vector3 Translation { get; set; }

        /// <summary>
        /// Scale first, then rotation, then translation.
        /// </summary>
        public Matrix CreateTransform()
        {
            return Matrix.CreateScale(Scale)
                * Matrix.CreateRotationX(MathHelper.ToRadians(Rotation.X))
                * Matrix.CreateRotationY(MathHelper.ToRadians(Rotation.Y))
                * Matrix.CreateRotationZ(MathHelper.ToRadians(Rotation.Z))
                * Matrix.CreateTranslation(Translation);
        }
    }
}
