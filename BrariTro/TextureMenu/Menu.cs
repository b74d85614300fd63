/*
 * Holds one menu screen as two lists, the chosen items and the shown-only items, which
 * XmlSerializer reads and writes. Items joins the two lists, and LoadContent, Draw and Dispose
 * each walk that joined sequence. ContentLoaded records whether LoadContent has run since the last
 * Dispose.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace BrariTro.TextureMenu
{
    /// <summary>
    /// A screen of the game's menus: the items the player chooses and the ones only shown.
    /// </summary>
    public class Menu
    {
        public List<AMenuItem> MenuItems { get; set; }
        public List<ADisplayable> InactiveItems { get; set; }

        [XmlIgnore]
        public bool ContentLoaded { get; private set; }

        /// <summary>
        /// The active items, then the inactive ones.
        /// </summary>
        [XmlIgnore, Browsable(false)]
        public IEnumerable<ADisplayable> Items
        {
            // A list that the XML lacked stays null, so it is replaced here by an empty one;
            // enumeration then yields nothing for it instead of throwing.
            get { return (MenuItems ?? new List<AMenuItem>()).Concat(InactiveItems ?? new List<ADisplayable>()); }
        }

        public static Menu DeserializeXML(Stream stream)
        {
            return (Menu)new XmlSerializer(typeof(Menu)).Deserialize(stream);
        }

        public static Menu DeserializeXML(string path)
        {
            // The using block closes the file even when XmlSerializer throws on XML it cannot
            // read.
            using (FileStream file = File.OpenRead(path))
            {
                return DeserializeXML(file);
            }
        }

        public void SerializeXML(Stream stream)
        {
            new XmlSerializer(typeof(Menu)).Serialize(stream, this);
        }

        public void LoadContent(ContentManager content)
        {
            foreach (ADisplayable item in Items)
            {
                item.LoadContent(content);
            }
            ContentLoaded = true;
        }

        /// <summary>
        /// Needs an open SpriteBatch.
        /// </summary>
        public void Draw(SpriteBatch batch, Color tint)
        {
            // Hidden items are skipped. OrderBy is stable, so items with equal Order keep their
            // sequence, with active items before inactive ones, and a higher Order is drawn later.
            foreach (ADisplayable item in Items.Where(i => i.Visible).OrderBy(i => i.Order))
            {
                item.Draw(batch, tint);
            }
        }

        public void Dispose()
        {
            foreach (ADisplayable item in Items)
            {
                item.Dispose();
            }
            ContentLoaded = false;
        }
    }
}
