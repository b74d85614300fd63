// Stand-in for the XNA Framework 4.0 Color: R, G, B and A bytes, serialized as XNA's are.
using System.ComponentModel;
using Microsoft.Xna.Framework.Design;

namespace Microsoft.Xna.Framework
{
    /// <summary>
    /// XNA's Color packs the four channels into one uint exposed as PackedValue. This stub keeps
    /// four separate byte properties and has only the named colors listed below.
    /// </summary>
    [TypeConverter(typeof(MathTypeConverter))]
    public struct Color
    {
        public byte R { get; set; }
        public byte G { get; set; }
        public byte B { get; set; }
        public byte A { get; set; }

        public Color(int r, int g, int b) : this(r, g, b, 255)
        {
        }

        public Color(int r, int g, int b, int a) : this()
        {
            R = Clamp(r);
            G = Clamp(g);
            B = Clamp(b);
            A = Clamp(a);
        }

        /// <summary>
        /// Channels in the 0 to 1 range.
        /// </summary>
        public Color(Vector3 color) : this((int)(color.X * 255 + 0.5f), (int)(color.Y * 255 + 0.5f), (int)(color.Z * 255 + 0.5f))
        {
        }

        public Vector3 ToVector3()
        {
            return new Vector3(R / 255f, G / 255f, B / 255f);
        }

        private static byte Clamp(int value)
        {
            return (byte)(value < 0 ? 0 : value > 255 ? 255 : value);
        }

        public override string ToString()
        {
            return string.Format("{{R:{0} G:{1} B:{2} A:{3}}}", R, G, B, A);
        }

        public static Color Transparent { get { return new Color(0, 0, 0, 0); } }
        public static Color Black { get { return new Color(0, 0, 0); } }
        public static Color White { get { return new Color(255, 255, 255); } }
        public static Color Red { get { return new Color(255, 0, 0); } }
        public static Color DarkRed { get { return new Color(139, 0, 0); } }
        public static Color Yellow { get { return new Color(255, 255, 0); } }
        public static Color SteelBlue { get { return new Color(70, 130, 180); } }
        public static Color Violet { get { return new Color(238, 130, 238); } }
        public static Color GreenYellow { get { return new Color(173, 255, 47); } }
        public static Color IndianRed { get { return new Color(205, 92, 92); } }
        public static Color Navy { get { return new Color(0, 0, 128); } }
        public static Color DarkOrange { get { return new Color(255, 140, 0); } }
        public static Color BurlyWood { get { return new Color(222, 184, 135); } }
        public static Color LightGreen { get { return new Color(144, 238, 144); } }
        public static Color Silver { get { return new Color(192, 192, 192); } }
        public static Color DeepPink { get { return new Color(255, 20, 147); } }
        public static Color BlanchedAlmond { get { return new Color(255, 235, 205); } }
    }
}
