// Stand-in for the XNA Framework 4.0 content pipeline: it builds PNG images into uncompressed
// XNB Texture2D files (SurfaceFormat.Color, one mip level).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;

namespace ContentBuilder
{
    public class ContentBuilder : IDisposable
    {
        private const string TextureReader = "Microsoft.Xna.Framework.Content.Texture2DReader";
        private readonly string baseDirectory;
        private readonly List<string> textures = new List<string>();

        public ContentBuilder(string baseDirectory)
        {
            this.baseDirectory = baseDirectory;
            XnaPlatform = "Windows";
            XnaProfile = "Reach";
        }

        public string XnaPlatform { get; set; }
        public string XnaProfile { get; set; }

        public void AddTexture(string pngPath)
        {
            textures.Add(pngPath);
        }

        /// <summary>
        /// Writes each added image to &lt;base directory&gt;/content/&lt;image name&gt;.xnb.
        /// </summary>
        public void Build()
        {
            string output = Path.Combine(baseDirectory, "content");
            Directory.CreateDirectory(output);
            foreach (string png in textures)
            {
                string xnb = Path.Combine(output, Path.GetFileNameWithoutExtension(png) + ".xnb");
                File.WriteAllBytes(xnb, BuildTexture(png));
            }
        }

        private byte[] BuildTexture(string png)
        {
            using (var body = new MemoryStream())
            using (var writer = new BinaryWriter(body, Encoding.UTF8))
            {
                // Type readers: one, with version 0; no shared resources; then the texture, read
                // by the first reader.
                Write7BitInt(writer, 1);
                writer.Write(TextureReader);
                writer.Write(0);
                Write7BitInt(writer, 0);
                Write7BitInt(writer, 1);
                using (var bitmap = new Bitmap(png))
                {
                    writer.Write(0);
                    writer.Write(bitmap.Width);
                    writer.Write(bitmap.Height);
                    writer.Write(1);
                    // The pixels are written exactly as the image holds them. XNA's default
                    // texture processor premultiplies alpha; this stub changes nothing.
                    byte[] rgba = Pixels(bitmap);
                    writer.Write(rgba.Length);
                    writer.Write(rgba);
                }
                writer.Flush();

                using (var file = new MemoryStream())
                using (var header = new BinaryWriter(file))
                {
                    header.Write(Encoding.ASCII.GetBytes("XNB"));
                    header.Write(PlatformCode());
                    header.Write((byte)5);
                    header.Write((byte)(XnaProfile == "HiDef" ? 1 : 0));
                    header.Write((int)(10 + body.Length));
                    header.Write(body.ToArray());
                    return file.ToArray();
                }
            }
        }

        private byte PlatformCode()
        {
            switch (XnaPlatform)
            {
                case "Xbox360": return (byte)'x';
                case "WindowsPhone": return (byte)'m';
                default: return (byte)'w';
            }
        }

        /// <summary>
        /// The image's pixels as R, G, B, A bytes, row by row.
        /// </summary>
        private static byte[] Pixels(Bitmap bitmap)
        {
            var rect = new Rectangle(0, 0, bitmap.Width, bitmap.Height);
            BitmapData data = bitmap.LockBits(rect, ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
            var bgra = new byte[bitmap.Width * 4];
            var rgba = new byte[bitmap.Width * bitmap.Height * 4];
            for (int y = 0; y < bitmap.Height; y++)
            {
                Marshal.Copy(data.Scan0 + y * data.Stride, bgra, 0, bgra.Length);
                for (int x = 0; x < bitmap.Width; x++)
                {
                    int i = (y * bitmap.Width + x) * 4;
                    rgba[i] = bgra[x * 4 + 2];
                    rgba[i + 1] = bgra[x * 4 + 1];
                    rgba[i + 2] = bgra[x * 4];
                    rgba[i + 3] = bgra[x * 4 + 3];
                }
            }
            bitmap.UnlockBits(data);
            return rgba;
        }

        private static void Write7BitInt(BinaryWriter writer, int value)
        {
            while (value >= 0x80)
            {
                writer.Write((byte)(value | 0x80));
                value >>= 7;
            }
            writer.Write((byte)value);
        }

        public void Dispose()
        {
        }
    }
}
