using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using BrariTro.Episode1;
using BrariTro.Util;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace BrariTro.TextureMenu
{
    /// <summary>
    /// The game's menus. Its file names the menu files, which lie in the same folder; the first
    /// menu is the current one.
    /// </summary>
    public class MenuManager
    {
        public const string FileName = "MenuManager.xml";

        [XmlIgnore]
        public static MenuManager Current { get; private set; }

        public List<string> MenuFiles { get; set; }

        [XmlIgnore]
        public List<Menu> Menus { get; private set; }

        [XmlIgnore]
        public bool ContentLoaded { get; private set; }

        /// <summary>
        /// Reads the manager and its menus, loads their content and makes the manager current. The
        /// menu files are read from the folder of a file stream, else from the working folder.
        /// </summary>
        public static void Load(Stream stream, GameBrariTro game, GraphicsDevice device, SpriteBatch batch, ContentManager content)
        {
            var manager = (MenuManager)new XmlSerializer(typeof(MenuManager)).Deserialize(stream);
            var file = stream as FileStream;
            string folder = file == null ? string.Empty : Path.GetDirectoryName(file.Name);
            manager.Menus = manager.MenuFiles.Select(f => Menu.DeserializeXML(Path.Combine(folder, f))).ToList();
            manager.LoadContent(content);
            Current = manager;
        }

        public void LoadContent(ContentManager content)
        {
            Menus.ForEach(m => m.LoadContent(content));
            ContentLoaded = true;
        }

        /// <summary>
        /// Needs an open SpriteBatch.
        /// </summary>
        public void Draw(SpriteBatch batch, Color tint)
        {
            if (Menus.Count > 0)
                Menus[0].Draw(batch, tint);
        }

        public void Dispose()
        {
            Menus.ForEach(m => m.Dispose());
            ContentLoaded = false;
        }

        /// <summary>
        /// Writes the manager's file and each of its menus' files into the folder.
        /// </summary>
        public void SaveEverithing(string folder)
        {
            for (int i = 0; i < Menus.Count; i++)
            {
                using (var file = new FileStream(Path.Combine(folder, MenuFiles[i]), FileMode.Create, FileAccess.Write))
                {
                    Menus[i].SerializeXML(file);
                }
            }
            XmlFile.Write(Path.Combine(folder, FileName), this);
        }
    }
}
