/*
 * Shows a list's entries in a multi-select list box beside a property grid that edits all selected
 * entries at once. The control never changes the list itself. Add raises AddRequest with the
 * list's runtime type. Remove raises RemoveRequest with that type and a snapshot of the selected
 * entries. After either one, the box is refilled from the list, which clears the selection and the
 * grid.
 */
using System;
using System.Collections;
using System.Linq;
using System.Windows.Forms;

namespace BrariTro.LevelBuilder
{
    /// <summary>
    /// A list and the properties of its picked items. Add and Remove ask the owner, with the
    /// list's type, to change the list, then show it again.
    /// </summary>
    public class ListPropertyGrid : UserControl
    {
        private readonly ToolStrip toolbar = new ToolStrip();
        private readonly ListBox list = new ListBox();
        private readonly PropertyGrid grid = new PropertyGrid();
        private IList dataSource;
        private bool toolbarVisible = true;

        public event Action<Type> AddRequest;
        public event Action<Type, IList> RemoveRequest;

        public ListPropertyGrid()
        {
            list.Dock = DockStyle.Left;
            list.Width = 130;
            list.SelectionMode = SelectionMode.MultiExtended;
            // With several objects selected, the property grid shows only the properties they
            // share and applies each edit to all of them.
            list.SelectedIndexChanged += (s, e) => grid.SelectedObjects = list.SelectedItems.Cast<object>().ToArray();
            grid.Dock = DockStyle.Fill;
            grid.ToolbarVisible = false;
            toolbar.Items.Add("Add", null, (s, e) =>
            {
                if (dataSource != null && AddRequest != null)
                    AddRequest(dataSource.GetType());
                ShowList();
            });
            toolbar.Items.Add("Remove", null, (s, e) =>
            {
                if (dataSource != null && RemoveRequest != null)
                    RemoveRequest(dataSource.GetType(), list.SelectedItems.Cast<object>().ToList());
                ShowList();
            });
            Controls.Add(grid);
            Controls.Add(list);
            Controls.Add(toolbar);
        }

        public IList DataSource
        {
            get { return dataSource; }
            set
            {
                dataSource = value;
                ShowList();
            }
        }

        public bool ToolbarVisible
        {
            get { return toolbarVisible; }
            // The flag is kept in its own field because toolbar.Visible reads false whenever the
            // control itself is not shown. The getter therefore reports the value that was last
            // set.
            set { toolbar.Visible = toolbarVisible = value; }
        }

        private void ShowList()
        {
            list.Items.Clear();
            if (dataSource != null)
                list.Items.AddRange(dataSource.Cast<object>().ToArray());
            // Refilling drops the selection, so the grid is cleared instead of being left on
            // entries that may have been removed.
            grid.SelectedObject = null;
        }
    }
}
