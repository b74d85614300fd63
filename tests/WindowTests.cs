/*
 * Tests the builder's editing windows end to end through the same Builder fixture. Simulated
 * clicks insert platforms, level objects, menu items and waypoints, and undo removes them. Further
 * tests cover the waypoint editor, the config window, the reload commands, the camera and
 * background panels, menu manager saving, the character preview, the help box with the close
 * prompt, and a SerializerForm used on its own. Most tests start from NewLevel, which picks the
 * level draw target and creates an empty level; some choose a library item first with Pick.
 * Positions are checked against GamePosition of the clicked pixel, so the checks hold for any
 * control size.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using BrariTro.Episode1.Configuration;
using BrariTro.Episode1.Controller.AI;
using BrariTro.LevelBuilder;
using BrariTro.TextureMenu;
using Microsoft.Xna.Framework;
using Xunit;
using Menu = BrariTro.TextureMenu.Menu;

namespace BrariTro.Tests
{
    public class WindowTests
    {
        /// <summary>
        /// Returns the Builder undisposed; each caller owns it and wraps it in using.
        /// </summary>
        private static Builder NewLevel()
        {
            var b = new Builder();
            b.Target(LBCDrawTarget.Level);
            b.Click("newLevelToolStripMenuItem");
            return b;
        }

        /// <summary>
        /// Opens View > Library, shows the kind and picks its item.
        /// </summary>
        private static DefaultsForm Pick(Builder b, int kind, int item)
        {
            b.Click("defaultsToolStripMenuItem");
            var library = b.Field<DefaultsForm>("defaults");
            // The kind is set before the item index, because the view's items belong to the kind
            // that is shown.
            Builder.Get<ComboBox>(library, "kind").SelectedIndex = kind;
            Builder.Get<ListView>(library, "view").Items[item].Selected = true;
            return library;
        }

        [Fact]
        public void PlatformsAreInsertedWithThePickedModelAtTheClicks()
        {
            using (Builder b = NewLevel())
            {
                DefaultsForm library = Pick(b, 0, 1);
                // The kind picked here lists two images; the model path checked below comes from
                // this pick.
                Assert.Equal(2, Builder.Get<ListView>(library, "view").LargeImageList.Images.Count);
                b.Click("platformToolStripMenuItem");
                b.Mouse("MouseMove", 100, 100);
                Vector2 first = b.Form.GamePosition(new System.Drawing.Point(100, 100));
                // While in platform mode, moving the pointer places the preview model so that its
                // world translation (M41, M42) equals the pointer's game position.
                Matrix preview = Builder.Get<LevelBuilderModel>(b.View, "previewObject").worldMatrix;
                Assert.Equal(new Vector2(first.X, first.Y), new Vector2(preview.M41, preview.M42));

                b.Mouse("MouseDown", 100, 100);
                // Each click inserts one platform; names are numbered from 1 in insertion order.
                b.Mouse("MouseDown", 300, 200);

                var platforms = b.View.ActualLevel.Config.Platforms;
                Assert.Equal(new[] { "Platform1", "Platform2" }, platforms.Select(p => p.Name));
                Assert.All(platforms, p => Assert.Equal("Models/platform_stone", p.ModelPath));
                Assert.Equal(new Vector3(first, 0f), platforms[0].Transforms.Translation);
                Assert.Equal(new Vector3(b.Form.GamePosition(new System.Drawing.Point(300, 200)), 0f), platforms[1].Transforms.Translation);
                // Each config entry also gets a model instance on the level.
                Assert.Equal(2, b.View.ActualLevel.PlatformModels.Count);
                Assert.Equal(string.Empty, b.Paint());
                Assert.Empty(b.ErrorLines());
            }
        }

        [Fact]
        public void LevelObjectsAreInsertedAndUndoneInTurn()
        {
            using (Builder b = NewLevel())
            {
                LevelConfig config = b.View.ActualLevel.Config;
                // Each tool is chosen and then placed 50 pixels right of the last one: x = 100,
                // 150, 200, 250 at y = 100.
                var items = new[] { "respawnPointToolStripMenuItem", "powerUpPointToolStripMenuItem", "backgroundItemToolStripMenuItem", "particleEffectToolStripMenuItem" };
                for (int i = 0; i < items.Length; i++)
                {
                    b.Click(items[i]);
                    b.Mouse("MouseDown", 100 + 50 * i, 100);
                }

                Func<int, Vector2> at = i => b.Form.GamePosition(new System.Drawing.Point(100 + 50 * i, 100));
                // Index 1, because the new level already holds one respawn at index 0.
                Assert.Equal(at(0), config.Respawns[1]);
                Assert.Equal(new Vector3(at(1), 0f), config.PowerUpConfigs.Single().Transforms.Translation);
                // The power-up and background item get the model paths checked here, with no
                // library pick in this test.
                Assert.Equal("Models/powerup_star", config.PowerUpConfigs.Single().ModelPath);
                Assert.Equal("Models/tree", config.BackgroundItems.Single().ModelPath);
                // The particle effect stores its position directly, not in a transform.
                Assert.Equal(new Vector3(at(3), 0f), config.Particles.Single().Position);

                // Undo removes the insertions newest first, one per click.
                b.Click("undoToolStripMenuItem");
                Assert.Empty(config.Particles);
                b.Click("undoToolStripMenuItem");
                Assert.Empty(config.BackgroundItems);
                // Undoing the background item also drops its model from the level, not just the
                // config entry.
                Assert.Empty(b.View.ActualLevel.BackgroundItems);
                b.Click("undoToolStripMenuItem");
                Assert.Empty(config.PowerUpConfigs);
                b.Click("undoToolStripMenuItem");
                // One respawn remains, the one the new level started with.
                Assert.Single(config.Respawns);
            }
        }

        [Fact]
        public void MenuItemsAreInsertedNamedMovedAndReadBack()
        {
            using (var b = new Builder())
            {
                // With the Menu target, New creates an empty CustomMenu instead of a level.
                b.Target(LBCDrawTarget.Menu);
                b.Click("newLevelToolStripMenuItem");
                Pick(b, 3, 0);
                b.Click("activemiToolStripMenuItem");
                // The two clicks insert button0 and button1. The top-left corner of each is the
                // click pixel, in control coordinates rather than game units.
                b.Mouse("MouseDown", 120, 80);
                b.Mouse("MouseDown", 300, 200);
                Menu menu = b.View.CustomMenu;
                Assert.Equal(new[] { "button0", "button1" }, menu.MenuItems.Select(i => i.Name));
                Assert.Equal(new[] { 120, 80 }, new[] { menu.MenuItems[0].Bounds.X, menu.MenuItems[0].Bounds.Y });

                b.Click("moveSelectionToolStripMenuItem");
                var list = Builder.Get<ListBox>(b.Form.PropertyForm, "items");
                // OnMouseEnter is protected, so reflection raises the list's mouse-enter, as a
                // real pointer would, before the second item is selected.
                typeof(Control).GetMethod("OnMouseEnter", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(list, new object[] { EventArgs.Empty });
                list.SelectedItems.Add(menu.MenuItems[1]);
                // Press on the item's corner, drag by (10,15), then release: the item moves from
                // (300,200) to (310,215), and the highlight follows the one selected item.
                b.Mouse("MouseDown", 300, 200);
                b.Mouse("MouseMove", 310, 215);
                b.Mouse("MouseUp", 310, 215);
                Assert.Equal(new[] { 310, 215 }, new[] { menu.MenuItems[1].Bounds.X, menu.MenuItems[1].Bounds.Y });
                Assert.Equal(new[] { menu.MenuItems[1].Bounds }, b.View.HighlightBorders);

                string file = Path.Combine(Builder.TempFolder(), "menu.xml");
                // The menu is written with SerializeXML and reopened with LoadFile. In Menu mode
                // this replaces CustomMenu and shares the new menu with the config window.
                using (var stream = File.Create(file))
                    menu.SerializeXML(stream);
                b.Form.LoadFile(file);
                Assert.Equal(new[] { "button0", "button1" }, b.View.CustomMenu.MenuItems.Select(i => i.Name));
                Assert.Same(b.View.CustomMenu, b.Form.PropertyForm.CustomMenu);
                Assert.True(b.View.CustomMenu.ContentLoaded);
                Assert.Equal(string.Empty, b.Paint());
                // The Preset property's type converter offers preset names as standard values, and
                // character_default is among them.
                var preset = TypeDescriptor.GetProperties(menu.MenuItems[0])["Preset"].Converter;
                Assert.Contains("character_default", preset.GetStandardValues().Cast<string>());

                ((AMenuItem)Builder.Get<PropertyGrid>(Pick(b, 3, 0), "grid").SelectedObject).Name = "play";
                b.Click("activemiToolStripMenuItem");
                b.Mouse("MouseDown", 120, 80);
                b.Mouse("MouseDown", 300, 200);
                Assert.Equal(new[] { "button0", "button1", "play", "play" }, b.View.CustomMenu.MenuItems.Select(i => i.Name));
            }
        }

        [Fact]
        public void AMenuItemNeedsAPickFromTheLibrary()
        {
            using (var b = new Builder())
            {
                b.Target(LBCDrawTarget.Menu);
                b.Click("newLevelToolStripMenuItem");
                b.Click("activemiToolStripMenuItem");

                b.Mouse("MouseDown", 120, 80);

                // Without a library pick, the click raises one message box and inserts nothing.
                Assert.Equal("MessageBoxForm: ", b.Dialogs.Single());
                Assert.Empty(b.View.CustomMenu.MenuItems);
            }
        }

        [Fact]
        public void WaypointsAreInsertedWithUniqueNamesAndUndone()
        {
            using (Builder b = NewLevel())
            {
                b.Click("waypointsToolStripMenuItem");
                b.Mouse("MouseDown", 100, 100);
                // Nodes are named node0, node1 in click order.
                b.Mouse("MouseDown", 200, 100);
                Waypoints waypoints = b.Field<WaypointForm>("waypointsForm").Waypoints;
                // The waypoint form and the view share one Waypoints instance.
                Assert.Same(waypoints, b.View.Waypoints);
                Assert.Equal(new[] { "node0", "node1" }, waypoints.AllWaypoints.Keys);
                Assert.Equal(b.Form.GamePosition(new System.Drawing.Point(200, 100)), waypoints.AllWaypoints["node1"].Position);
                Assert.Equal(2, Builder.Get<ListBox>(b.Field<WaypointForm>("waypointsForm"), "nodes").Items.Count);

                // Undo removes only the last node.
                b.Click("undoToolStripMenuItem");

                Assert.Equal(new[] { "node0" }, waypoints.AllWaypoints.Keys);
            }
        }

        [Fact]
        public void WaypointEditorLinksShowsPathsSavesAndLoads()
        {
            using (Builder b = NewLevel())
            {
                b.Click("waypointsToolStripMenuItem");
                // Inserts three nodes at x = 100, 200 and 300.
                for (int x = 100; x <= 300; x += 100)
                    b.Mouse("MouseDown", x, 100);
                b.Click("waypointEditorToolStripMenuItem");
                var editor = b.Field<WaypointForm>("waypointsForm");
                var nodes = Builder.Get<ListBox>(editor, "nodes");
                // The array keeps the list order, node0 to node2.
                WPNode[] n = nodes.Items.Cast<WPNode>().ToArray();
                foreach (int[] pair in new[] { new[] { 0, 1 }, new[] { 1, 2 } })
                {
                    // The selection is cleared before each Link, so Link sees only that pair:
                    // first node0-node1, then node1-node2.
                    nodes.ClearSelected();
                    nodes.SelectedItems.Add(n[pair[0]]);
                    nodes.SelectedItems.Add(n[pair[1]]);
                    editor.Link();
                }
                nodes.ClearSelected();
                nodes.SelectedItem = n[0];
                // With one node selected, ticking shortest paths turns on the view's Dijkstra
                // overlay from that node.
                Builder.Get<CheckBox>(editor, "shortestPaths").Checked = true;

                Assert.Same(n[0], b.View.SelectedNode);
                Assert.True(b.View.ShowDijkstra);
                // node2 reaches node0 only through node1, so node1 is its predecessor.
                Assert.Same(n[1], n[2].DijkstraPredcessor);

                // Behaviour is a flag set, so Jump and Fall combine in one value.
                n[1].Behaviour = NodeBahaviour.Jump | NodeBahaviour.Fall;
                string file = Path.Combine(Builder.TempFolder(), "waypoints.xml");
                editor.SaveNodes(file);
                // Removing node1 before loading shows that the load restores it from the file,
                // with its flags and both links.
                b.View.Waypoints.Remove("node1");
                editor.LoadNodes(file);

                Assert.Equal(3, nodes.Items.Count);
                WPNode middle = b.View.Waypoints.AllWaypoints["node1"];
                Assert.Equal(NodeBahaviour.Jump | NodeBahaviour.Fall, middle.Behaviour);
                Assert.Equal(new[] { "node0", "node2" }, middle.Siblings.Select(s => s.Name));
            }
        }

        [Fact]
        public void AFileThatIsNoWaypointFileIsAnsweredWithAMessage()
        {
            using (Builder b = NewLevel())
            {
                b.Click("waypointsToolStripMenuItem");
                b.Mouse("MouseDown", 100, 100);
                b.Click("waypointEditorToolStripMenuItem");
                // The file that Load... reads is taken from FileName.
                b.FileName = Path.Combine(Builder.TempFolder(), "bad.xml");
                // "<bad>" is unclosed XML, so reading it fails.
                File.WriteAllText(b.FileName, "<bad>");

                Builder.Press(b.Field<WaypointForm>("waypointsForm"), "Load...");

                Assert.Equal("MessageBoxForm: XmlException", b.Dialogs.Last());
                // The XmlException only raises a message box; node0 survives, so the failed load
                // leaves the waypoints as they were.
                Assert.Equal(new[] { "node0" }, b.View.Waypoints.AllWaypoints.Keys);
            }
        }

        [Fact]
        public void ConfigWindowEditsTheLevelThatIsSaved()
        {
            using (Builder b = NewLevel())
            {
                PropertyForm form = b.Form.PropertyForm;
                var grid = Builder.Get<PropertyGrid>(form, "grid");
                // The config window's grid edits the live LevelConfig.
                Assert.Same(b.View.ActualLevel.Config, grid.SelectedObject);

                // Setting the value through TypeDescriptor takes the same property-descriptor
                // route the grid uses for an edit.
                TypeDescriptor.GetProperties(grid.SelectedObject)["MusicPath"].SetValue(grid.SelectedObject, "song");
                string file = Path.Combine(Builder.TempFolder(), "level.xml");
                b.Form.SaveLevel(file);
                // The edit reaches the saved XML.
                Assert.Contains("<MusicPath>song</MusicPath>", File.ReadAllText(file));

                form.Close();
                // After the window is closed, Level Config builds a new window bound to the same
                // config.
                b.Click("levelConfigToolStripMenuItem");
                Assert.NotSame(form, b.Form.PropertyForm);
                Assert.Same(b.View.ActualLevel.Config, Builder.Get<PropertyGrid>(b.Form.PropertyForm, "grid").SelectedObject);
            }
        }

        [Fact]
        public void MoveSelectionBuildsTheClosedConfigWindowAgain()
        {
            using (Builder b = NewLevel())
            {
                b.Click("moveSelectionToolStripMenuItem");
                // Both a plain click and a drag are tried, and each pass closes the config window
                // first.
                foreach (bool drag in new[] { false, true })
                {
                    b.Click("levelConfigToolStripMenuItem");
                    b.Form.PropertyForm.Close();
                    b.Mouse("MouseDown", 100, 100);
                    if (drag)
                        b.Mouse("MouseMove", 110, 115);
                    b.Mouse("MouseUp", 110, 115);
                    // After the mouse-up, the config window exists again and is bound to the
                    // current level.
                    Assert.Same(b.View.ActualLevel, b.Form.PropertyForm.ActualLevel);
                }
            }
        }

        [Fact]
        public void ReloadCommandsRebuildTheLevelAndTheConfigWindowFollows()
        {
            using (Builder b = NewLevel())
            {
                b.Click("platformToolStripMenuItem");
                b.Mouse("MouseDown", 100, 100);
                var level = b.View.ActualLevel;

                // The commands run in this order. Together they replace the level object but keep
                // its config, and the rebuilt platform model is registered as a game component.
                b.Click("readConfigToolStripMenuItem");
                b.Click("reloadLevelToolStripMenuItem");
                b.Click("loadContentToolStripMenuItem");

                Assert.NotSame(level, b.View.ActualLevel);
                Assert.Same(level.Config, b.View.ActualLevel.Config);
                Assert.Single(b.View.ActualLevel.PlatformModels);
                Assert.Contains(b.View.ActualLevel.PlatformModels[0], b.View.Game.Components);
                Assert.Same(b.View.ActualLevel, b.Form.PropertyForm.ActualLevel);
                Assert.Empty(b.ErrorLines());
            }
        }

        [Fact]
        public void CameraPanelSetsTheGameMatrices()
        {
            using (var b = new Builder())
            {
                b.Click("cameraConfigToolStripMenuItem");
                var camera = b.Field<CameraAndPerspective>("cameraPerspective");
                camera.CameraConfig.Position = new Vector3(1f, 2f, 20f);
                camera.PerspectiveConfig.FieldOfView = 60f;

                // Applying copies the configs into the game: the view matrix from CameraLookAt and
                // the projection from PerspectiveFiledOfView.
                b.Field<Button>("buttonCamera").PerformClick();
                Assert.Equal(camera.CameraConfig.CameraLookAt(), b.View.Game.ViewMatrix);
                Assert.Equal(camera.PerspectiveConfig.PerspectiveFiledOfView(), b.View.Game.ProjectionMatrix);

                // Default camera resets the view matrix to that of a new CameraConfig.
                b.Field<Button>("buttonDefaultCamera").PerformClick();
                Assert.Equal(new CameraConfig().CameraLookAt(), b.View.Game.ViewMatrix);

                // Index 2 fixes the view at 800 by 480, and index 0 docks it to fill its parent
                // again.
                b.Field<ToolStripComboBox>("toolStripComboBoxOS").SelectedIndex = 2;
                Assert.Equal(new System.Drawing.Size(800, 480), b.View.Size);
                b.Field<ToolStripComboBox>("toolStripComboBoxOS").SelectedIndex = 0;
                Assert.Equal(DockStyle.Fill, b.View.Dock);
            }
        }

        [Fact]
        public void TemporaryBackgroundIsSetWithItsRegionAndCleared()
        {
            using (var b = new Builder())
            {
                b.Click("tempBackgroundToolStripMenuItem");
                // Sets asset skycastle with a source offset of (10,20) and the checkbox ticked.
                b.Field<TextBox>("textBoxTempBackg").Text = "skycastle";
                b.Field<NumericUpDown>("numericBackgX").Value = 10;
                b.Field<NumericUpDown>("numericBackgY").Value = 20;
                b.Field<CheckBox>("checkBoxTempBackg").Checked = true;

                b.Field<Button>("buttonSetBack").PerformClick();
                Assert.True(b.View.ShowTempBackground);
                Assert.NotNull(Builder.Get<object>(b.View, "background"));
                // The source region is the offset with an 800 by 480 size.
                Assert.Equal(new Rectangle(10, 20, 800, 480), Builder.Get<Rectangle?>(b.View, "backgSourceRegion"));

                // With the box unticked, the same button clears the background.
                b.Field<CheckBox>("checkBoxTempBackg").Checked = false;
                b.Field<Button>("buttonSetBack").PerformClick();
                Assert.Null(Builder.Get<object>(b.View, "background"));
                Assert.Empty(b.ErrorLines());
            }
        }

        [Fact]
        public void MenuManagerLoadsAndSavesAllItsFilesIntoAFolder()
        {
            using (var b = new Builder())
            {
                b.Target(LBCDrawTarget.MenuManager);
                // Loads the manager from Menu/MenuManager.xml, relative to the working directory.
                b.Form.LoadFile("Menu/MenuManager.xml");
                Assert.Same(MenuManager.Current, Builder.Get<PropertyGrid>(b.Form.PropertyForm, "grid").SelectedObject);
                Assert.True(MenuManager.Current.ContentLoaded);
                Assert.Equal(string.Empty, b.Paint());
                string folder = Builder.TempFolder();
                b.Field<FolderBrowserDialog>("folderBrowserDialog1").SelectedPath = folder;
                // The folder path is preset and Answer is set to OK, so saving goes ahead without
                // input.
                b.Answer = DialogResult.OK;

                b.Click("saveToolStripMenuItem");

                // The folder ends up holding just the manager file and its one menu file, compared
                // in name order.
                Assert.Equal(new[] { "MainMenu.xml", "MenuManager.xml" }, Directory.GetFiles(folder).Select(Path.GetFileName).OrderBy(f => f));
                Assert.Empty(b.ErrorLines());
            }
        }

        [Fact]
        public void CharacterPreviewIsBuiltAndDrawn()
        {
            using (Builder b = NewLevel())
            {
                b.Click("characterPreiewToolStripMenuItem");

                // Paint runs both before and after the check, so the preview is drawn again once
                // the character model exists.
                Assert.Equal(string.Empty, b.Paint());
                Assert.NotNull(b.View.CharacterModel);
                Assert.Equal(string.Empty, b.Paint());
            }
        }

        [Fact]
        public void HelpShowsABoxAndClosingAsksToSave()
        {
            using (Builder b = NewLevel())
            {
                b.Click("toolStripMenuItem2");
                Assert.Equal("MessageBoxForm: Help", b.Dialogs.Single());

                b.Form.Close();
                // The new level counts as changed, so closing asks to save; after this first
                // prompt the form stays open.
                Assert.Equal("MessageBoxForm: Level changed", b.Dialogs.Last());
                Assert.False(b.Form.IsDisposed);

                // Answering No lets the close go through, and the form is disposed.
                b.Answer = DialogResult.No;
                b.Form.Close();
                Assert.True(b.Form.IsDisposed);
            }
        }

        [Fact]
        public void SerializerWritesAConfigAndReadsItBack()
        {
            using (var form = new SerializerForm())
            {
                // Setting DocumentType gives a Document of that type to edit.
                form.DocumentType = typeof(PlatformConfig);
                var platform = (PlatformConfig)form.Document;
                platform.Name = "wide";
                platform.Width = 4f;
                platform.Transforms.Translation = new Vector3(1f, 2f, 3f);
                string file = Path.Combine(Builder.TempFolder(), "platform.xml");

                form.Save(file);
                // Switching the type away and back drops the edited instance, so what Open returns
                // must come from the file.
                form.DocumentType = typeof(LevelConfig);
                form.DocumentType = typeof(PlatformConfig);
                form.Open(file);

                var read = (PlatformConfig)form.Document;
                Assert.NotSame(platform, read);
                Assert.Equal(new object[] { "wide", 4f, new Vector3(1f, 2f, 3f) }, new object[] { read.Name, read.Width, read.Transforms.Translation });
            }
        }
    }
}
