/*
 * Lists either the library's models or the menu item templates, depending on the chosen kind, and
 * shows the matching default or picked item in a property grid. Choosing a kind refills the list
 * through ShowKind, and selecting an entry goes to Pick. The model library and the menu library
 * are both built on first use from the builder's content manager. Each value handed out is an XML
 * round-trip copy, so later edits in the grid don't reach copies already given out.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using BrariTro.Episode1.Configuration;
using BrariTro.LevelBuilder.Library;
using BrariTro.TextureMenu;
using BrariTro.LevelBuilder.Helper;

namespace BrariTro.LevelBuilder
{
    /// <summary>
    /// The "Library" window: the library's models with their previews and the menu item
    /// templates. Picking a model sets the model of that kind's default, whose other values are
    /// edited in the grid; picking a menu item makes it the one inserted. Every read gives a fresh
    /// copy, because the caller renames, moves and keeps what it gets.
    /// </summary>
    public class DefaultsForm : Form
    {
        private readonly LevelBuilderControl builder;
        private readonly ComboBox kind = new ComboBox();
        private readonly ListView view = new ListView();
        private readonly PropertyGrid grid = new PropertyGrid();
        /// <summary>
        /// The default platform's name and size are set here; its model path is filled in by
        /// LoadLibrary.
        /// </summary>
        private readonly PlatformConfig platform = new PlatformConfig() { Name = "Platform", Width = 1f, Height = 0.25f };
        private readonly PowerUpConfig powerUp = new PowerUpConfig();
        private readonly BackgroundItemConfig backgroundItem = new BackgroundItemConfig();
        private ModelLibrary library;
        private MenuLibrary menuLibrary;
        private MenuEditorHelper templates;
        private AMenuItem activeMenuItem;
        private ADisplayable inactiveMenuItem;

        public DefaultsForm(LevelBuilderControl builder)
        {
            this.builder = builder;
            Text = "Library";
            Width = 480;
            Height = 600;
            kind.Dock = DockStyle.Top;
            kind.DropDownStyle = ComboBoxStyle.DropDownList;
            // The order of these entries is the case order in ShowKind: index 0 is Platform, up to
            // index 4 for inactive menu items.
            kind.Items.AddRange(new object[] { "Platform", "PowerUp", "Background Item", "Active Menu Item", "Inactive Menu Item" });
            kind.SelectedIndexChanged += (s, e) => ShowKind();
            view.Dock = DockStyle.Fill;
            view.MultiSelect = false;
            view.HideSelection = false;
            // Previews are keyed by content path and shown at 128 by 96 pixels; an entry whose
            // library item has no preview is listed without an image.
            view.LargeImageList = new ImageList() { ImageSize = new System.Drawing.Size(128, 96), ColorDepth = ColorDepth.Depth32Bit };
            view.SelectedIndexChanged += (s, e) =>
            {
                // Selection changes also fire when an entry is deselected, so an empty selection
                // is ignored and the last pick stands.
                if (view.SelectedItems.Count > 0)
                    Pick(view.SelectedItems[0].Tag);
            };
            grid.Dock = DockStyle.Bottom;
            grid.Height = 250;
            // Docked controls are laid out in reverse order of adding. The combo box and the grid
            // therefore take the top and bottom first, and the list fills what remains.
            Controls.Add(view);
            Controls.Add(grid);
            Controls.Add(kind);
            FormHelper.HideOnClose(this);
            // Setting the index on Load raises SelectedIndexChanged, which fills the list and, for
            // kind 0, loads the model library when the form is first shown.
            Load += (s, e) => kind.SelectedIndex = 0;
        }

        /// <summary>
        /// Loaded on first use, since this form is made before the builder's device exists. Each
        /// default starts with the first model of its kind.
        /// </summary>
        public ModelLibrary ModelLibrary
        {
            get
            {
                LoadLibrary();
                return library;
            }
        }

        private void LoadLibrary()
        {
            // After the first load this returns at once, so models picked since then are not reset
            // to the first ones.
            if (library != null)
                return;
            library = ModelLibrary.Load(true, builder.GraphicsDevice, builder.Content);
            // First throws if the library has no model of that kind.
            platform.ModelPath = library.Platforms.First().ContentPath;
            powerUp.ModelPath = library.Powerups.First().ContentPath;
            backgroundItem.ModelPath = library.BackgroundItems.First().ContentPath;
        }

        public PlatformConfig Platform
        {
            get { return CopyDefault(platform); }
        }

        public PowerUpConfig PowerUp
        {
            get { return CopyDefault(powerUp); }
        }

        public BackgroundItemConfig BackgroundItem
        {
            get { return CopyDefault(backgroundItem); }
        }

        public AMenuItem ActiveMenuItem
        {
            get { return CopyMenuItem(activeMenuItem); }
        }

        public ADisplayable InactiveMenuItem
        {
            get { return CopyMenuItem(inactiveMenuItem); }
        }

        private MenuLibrary MenuLibrary
        {
            get
            {
                if (menuLibrary == null)
                {
                    menuLibrary = new MenuLibrary(builder.Content);
                    // Making the templates together with the menu library keeps them from being
                    // null in case 4. That case reads MenuLibrary before it uses templates.label
                    // and templates.imageItem.
                    templates = new MenuEditorHelper(builder);
                }
                return menuLibrary;
            }
        }

        /// <summary>
        /// A copy of the default once the library has given it its model.
        /// </summary>
        private T CopyDefault<T>(T defaults)
        {
            LoadLibrary();
            return Copy(defaults);
        }

        private static T Copy<T>(T item)
        {
            // The copy is a serialize-then-deserialize round trip, so only what XmlSerializer
            // writes, the public read-write members not marked XmlIgnore, carries over.
            var serializer = new XmlSerializer(typeof(T));
            using (var stream = new MemoryStream())
            {
                serializer.Serialize(stream, item);
                // Writing left the stream at its end, so it must be rewound before reading, or no
                // XML would be found.
                stream.Position = 0;
                return (T)serializer.Deserialize(stream);
            }
        }

        /// <summary>
        /// A loaded copy of the picked item; throws when none is picked.
        /// </summary>
        private T CopyMenuItem<T>(T item) where T : ADisplayable
        {
            if (item == null)
                throw new InvalidOperationException("No menu item is picked in the Library.");
            T copy = Copy(item);
            // Private fields, such as a button's texture, are not serialized, so the copy loads
            // its own content before the caller draws it.
            copy.LoadContent(builder.Content);
            return copy;
        }

        private void ShowKind()
        {
            view.Items.Clear();
            view.LargeImageList.Images.Clear();
            switch (kind.SelectedIndex)
            {
                case 0: ShowModels(ModelLibrary.Platforms, platform); break;
                case 1: ShowModels(ModelLibrary.Powerups, powerUp); break;
                case 2: ShowModels(ModelLibrary.BackgroundItems, backgroundItem); break;
                case 3: ShowMenuItems(MenuLibrary.ActiveItems, activeMenuItem); break;
                case 4: ShowMenuItems(MenuLibrary.InactiveItems.Concat(new ADisplayable[] { templates.label, templates.imageItem }), inactiveMenuItem); break;
            }
        }

        private void ShowModels(IEnumerable items, AVisibleComponentConfig defaults)
        {
            // The grid edits the live default itself, so changes reach every later copy but not
            // copies already handed out.
            grid.SelectedObject = defaults;
            foreach (LibraryItem item in items)
            {
                if (item.PreviewImage != null)
                    view.LargeImageList.Images.Add(item.ContentPath, item.PreviewImage);
                // The entry whose content path equals the default's current model path starts out
                // selected.
                view.Items.Add(new ListViewItem(item.DisplayName, item.ContentPath) { Tag = item, Selected = item.ContentPath == defaults.ModelPath });
            }
        }

        private void ShowMenuItems(IEnumerable items, ADisplayable picked)
        {
            grid.SelectedObject = picked;
            foreach (ADisplayable item in items)
            {
                // The match is by reference, so only the template object that was last picked is
                // shown as selected.
                view.Items.Add(new ListViewItem(item.Name) { Tag = item, Selected = item == picked });
            }
        }

        /// <summary>
        /// A library model becomes the model of the shown default; a menu item becomes the one
        /// inserted.
        /// </summary>
        internal void Pick(object item)
        {
            var model = item as LibraryItem;
            if (model != null)
            {
                ((AVisibleComponentConfig)grid.SelectedObject).ModelPath = model.ContentPath;
                grid.Refresh();
                return;
            }
            // Any other tag is a menu item. An active item replaces the active pick, and anything
            // else replaces the inactive pick. The grid then edits that template itself, so the
            // edits show up in later copies.
            if (item is AMenuItem)
                activeMenuItem = (AMenuItem)item;
            else
                inactiveMenuItem = (ADisplayable)item;
            grid.SelectedObject = item;
        }
    }
}
