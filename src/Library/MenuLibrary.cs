/*
 * Deserializes a menu from ModelLibrary/MenuLibrary.xml, loads its content through the given
 * ContentManager, and exposes that menu's active and inactive item lists.
 */
using System.Collections.Generic;
using BrariTro.TextureMenu;
using Microsoft.Xna.Framework.Content;

namespace BrariTro.LevelBuilder.Library
{
    public class MenuLibrary
    {
        private Menu library;
        public List<AMenuItem> ActiveItems { get { return library.MenuItems; } }
        public List<ADisplayable> InactiveItems { get { return library.InactiveItems; } }

        public MenuLibrary(ContentManager loader)
        {
            library = Menu.DeserializeXML("ModelLibrary/MenuLibrary.xml");
            library.LoadContent(loader);
        }
    }
}
