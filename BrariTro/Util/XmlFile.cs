using System;
using System.IO;
using System.Xml.Serialization;

namespace BrariTro.Util
{
    /// <summary>
    /// Reads and writes a whole XML file with XmlSerializer. Writing replaces the file.
    /// </summary>
    public static class XmlFile
    {
        public static object Read(Type type, string path)
        {
            using (FileStream file = File.OpenRead(path))
            {
                return new XmlSerializer(type).Deserialize(file);
            }
        }

        public static void Write(string path, object item)
        {
            using (var file = new FileStream(path, FileMode.Create, FileAccess.Write))
            {
                new XmlSerializer(item.GetType()).Serialize(file, item);
            }
        }
    }
}
