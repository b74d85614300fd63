using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using BrariTro.Episode1.Levels;
using BrariTro.TextureMenu;
using Menu = BrariTro.TextureMenu.Menu;

namespace BrariTro.LevelBuilder
{
    /// <summary>
    /// The "Config" window: the current document (level config, custom menu or menu manager) in a
    /// property grid. For a custom menu it lists the items, and the picked ones are the selection
    /// that Move Selection moves. It follows the builder's draw target.
    /// </summary>
    public class PropertyForm : Form
    {
        private readonly LevelBuilderControl builder;
        private readonly PropertyGrid grid = new PropertyGrid();
        private readonly ListBox items = new ListBox();
        private Level actualLevel;
        private Menu customMenu;

        public PropertyForm(DefaultsForm library, LevelBuilderControl builder)
        {
            this.builder = builder;
            Text = "Config";
            Width = 320;
            Height = 600;
            items.Dock = DockStyle.Top;
            items.Height = 150;
            items.SelectionMode = SelectionMode.MultiExtended;
            items.Visible = false;
            items.SelectedIndexChanged += (s, e) =>
            {
                grid.SelectedObjects = Selection.ToArray();
                ResetHighlightBorders();
            };
            grid.Dock = DockStyle.Fill;
            grid.PropertyValueChanged += (s, e) => builder.Invalidate();
            Controls.Add(grid);
            Controls.Add(items);
            // Items inserted with the mouse show up when the user comes back to pick them.
            items.MouseEnter += (s, e) => ShowItems();
            builder.DrawTargetChanged += Builder_DrawTargetChanged;
            FormClosed += (s, e) => builder.DrawTargetChanged -= Builder_DrawTargetChanged;
        }

        public Level ActualLevel
        {
            get { return actualLevel; }
            set
            {
                actualLevel = value;
                Edit(value == null ? null : value.Config, null);
            }
        }

        public Menu CustomMenu
        {
            get { return customMenu; }
            set { Edit(value, value); }
        }

        public void SetSource(MenuManager manager)
        {
            Edit(manager, null);
        }

        private IEnumerable<ADisplayable> Selection
        {
            get { return items.SelectedItems.Cast<ADisplayable>(); }
        }

        private void Edit(object document, Menu menu)
        {
            customMenu = menu;
            items.Visible = menu != null;
            ShowItems();
            grid.SelectedObject = document;
        }

        /// <summary>
        /// Lists the custom menu's items again, keeping the picked ones.
        /// </summary>
        private void ShowItems()
        {
            List<ADisplayable> picked = Selection.ToList();
            items.Items.Clear();
            if (customMenu == null)
                return;
            foreach (ADisplayable item in customMenu.Items)
            {
                items.Items.Add(item);
                if (picked.Contains(item))
                    items.SelectedItems.Add(item);
            }
        }

        /// <summary>
        /// Moves the picked menu items by the mouse's offset in pixels.
        /// </summary>
        public void MoveSelection(System.Drawing.Point diff)
        {
            foreach (ADisplayable item in Selection)
            {
                item.Move(new Microsoft.Xna.Framework.Point(diff.X, diff.Y));
            }
            grid.Refresh();
            builder.Invalidate();
        }

        public void ResetHighlightBorders()
        {
            builder.HighlightBorders.Clear();
            builder.HighlightBorders.AddRange(Selection.Select(i => i.Bounds));
            builder.Invalidate();
        }

        private void Builder_DrawTargetChanged(LevelBuilderControl sender, LBCDrawTarget target)
        {
            switch (target)
            {
                case LBCDrawTarget.Level: ActualLevel = sender.ActualLevel; break;
                case LBCDrawTarget.Menu: CustomMenu = sender.CustomMenu; break;
                case LBCDrawTarget.MenuManager: SetSource(MenuManager.Current); break;
                default: Edit(null, null); break;
            }
        }
    }
}
