/*
 * Keeps one Waypoints set that it hands to the builder, so both work on the same nodes. The nodes
 * appear in a multi-select list sorted by name, and a property grid edits all the picked nodes at
 * once. The first picked node becomes the builder's selected node, and with the check box on it is
 * also the start of the shortest-path drawing. Grid edits refile renamed nodes under their new
 * keys. Link, Remove, Load and Save act on the shared set, and each change lists the nodes again
 * and redraws the builder.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using BrariTro.Episode1.Controller.AI;
using BrariTro.LevelBuilder.Helper;

namespace BrariTro.LevelBuilder
{
    /// <summary>
    /// The "Waypoint Editor": the nodes that the builder draws, listed and edited. The picked
    /// node is highlighted; two or more picked nodes can be linked in turn.
    /// </summary>
    public class WaypointForm : Form
    {
        private readonly LevelBuilderControl builder;
        private readonly ListBox nodes = new ListBox();
        private readonly PropertyGrid grid = new PropertyGrid();
        private readonly CheckBox shortestPaths = new CheckBox();

        public WaypointForm(LevelBuilderControl builder)
        {
            this.builder = builder;
            Waypoints = new Waypoints();
            // The builder draws this same object, so changes made here show there after
            // builder.Invalidate.
            builder.Waypoints = Waypoints;
            Text = "Waypoint Editor";
            Width = 360;
            Height = 520;

            var buttons = new FlowLayoutPanel() { Dock = DockStyle.Top, Height = 64 };
            FormHelper.AddButton(buttons, "Link", Link);
            FormHelper.AddButton(buttons, "Remove", Remove);
            FormHelper.AddButton(buttons, "Load...", () => FormHelper.AskFile(new OpenFileDialog(), LoadNodes));
            FormHelper.AddButton(buttons, "Save...", () => FormHelper.AskFile(new SaveFileDialog(), SaveNodes));
            shortestPaths.Text = "Shortest paths";
            shortestPaths.AutoSize = true;
            shortestPaths.CheckedChanged += (s, e) => ShowPaths();
            buttons.Controls.Add(shortestPaths);

            nodes.Dock = DockStyle.Fill;
            nodes.SelectionMode = SelectionMode.MultiExtended;
            nodes.SelectedIndexChanged += (s, e) =>
            {
                // With several nodes picked, SelectedItem gives the first one in list order, that
                // is by name. That node is highlighted and used as the shortest-path start.
                builder.SelectedNode = nodes.SelectedItem as WPNode;
                grid.SelectedObjects = Picked.ToArray();
                ShowPaths();
            };
            grid.Dock = DockStyle.Bottom;
            grid.Height = 200;
            grid.PropertyValueChanged += (s, e) =>
            {
                // A renamed node is filed under its new name.
                foreach (var pair in Waypoints.AllWaypoints.Where(p => p.Key != p.Value.Name).ToList())
                {
                    // The pairs are copied with ToList before the loop because the loop changes
                    // the collection it reads from. For example, a node filed under "A" and
                    // renamed "B" is removed under "A" and added under "B".
                    Waypoints.AllWaypoints.Remove(pair.Key);
                    Waypoints.AllWaypoints.Add(pair.Value.Name, pair.Value);
                }
                // Listing again re-sorts the nodes by their new names and keeps the picked ones
                // picked.
                InvalidateSource();
            };
            Controls.Add(nodes);
            Controls.Add(grid);
            Controls.Add(buttons);
            FormHelper.HideOnClose(this);
        }

        public Waypoints Waypoints { get; private set; }

        private IEnumerable<WPNode> Picked
        {
            get { return nodes.SelectedItems.Cast<WPNode>(); }
        }

        /// <summary>
        /// Lists the nodes again, keeping the picked ones.
        /// </summary>
        public void InvalidateSource()
        {
            // The picked nodes are saved before Clear empties the selection, then picked again as
            // they are re-added.
            List<WPNode> picked = Picked.ToList();
            nodes.Items.Clear();
            foreach (WPNode node in Waypoints.AllWaypoints.Values.OrderBy(n => n.Name))
            {
                nodes.Items.Add(node);
                if (picked.Contains(node))
                    nodes.SelectedItems.Add(node);
            }
            builder.Invalidate();
        }

        /// <summary>
        /// Links each picked node with the next one, both ways.
        /// </summary>
        internal void Link()
        {
            List<WPNode> picked = Picked.ToList();
            // Starting at 1 pairs each node with the one before it. Picking A, B and C links A
            // with B and B with C, but not A with C. Fewer than two picked nodes link nothing.
            for (int i = 1; i < picked.Count; i++)
            {
                // The Contains checks keep a repeated Link from adding the same sibling twice.
                if (!picked[i - 1].Siblings.Contains(picked[i]))
                    picked[i - 1].Siblings.Add(picked[i]);
                if (!picked[i].Siblings.Contains(picked[i - 1]))
                    picked[i].Siblings.Add(picked[i - 1]);
            }
            // Paths are computed again because the new links can shorten them.
            ShowPaths();
        }

        private void Remove()
        {
            foreach (WPNode node in Picked.ToList())
            {
                Waypoints.Remove(node.Name);
            }
            // The builder's selected node may have been one of the removed nodes, so it is cleared
            // before the list is rebuilt.
            builder.SelectedNode = null;
            InvalidateSource();
        }

        /// <summary>
        /// With the check on, the shortest paths from the picked node are drawn.
        /// </summary>
        private void ShowPaths()
        {
            builder.ShowDijkstra = shortestPaths.Checked;
            // Dijkstra runs only when the box is checked and a node is picked. Unchecking the box
            // only clears the builder's flag.
            if (shortestPaths.Checked && builder.SelectedNode != null)
                Waypoints.Dijkstra(builder.SelectedNode);
            builder.Invalidate();
        }

        internal void LoadNodes(string path)
        {
            Waypoints.Load(path);
            // Cleared because the old selected node may not belong to the loaded set.
            builder.SelectedNode = null;
            InvalidateSource();
        }

        internal void SaveNodes(string path)
        {
            Waypoints.Save(path);
        }
    }
}
