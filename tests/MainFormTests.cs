/*
 * Drives the level builder's main window in xUnit facts. Each test creates a Builder inside a
 * using block, so it is disposed at the end. The test then acts through menu clicks, simulated
 * mouse events and private fields fetched by name. Checks look at the form, the view control, the
 * recorded dialogs and the error log lines. The tests cover start-up, pixel-to-game mapping in the
 * status bar, saving and reloading a level, a failed load, exception logging, the Show toggles,
 * PNG screenshots and deploying a level into a game folder.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using BrariTro.Episode1.Configuration;
using BrariTro.LevelBuilder;
using BrariTro.TextureMenu;
using Microsoft.Xna.Framework;
using Xunit;
using Point = System.Drawing.Point;

namespace BrariTro.Tests
{
    public class MainFormTests
    {
        [Fact]
        public void StartOpensTheWindowsAndLoadsTheData()
        {
            // No action comes before the assertions, so the visible Config window, the preset and
            // the loaded menu content all come from construction alone.
            using (var b = new Builder())
            {
                Assert.EndsWith("Level Builder", b.Form.Text);
                Assert.True(b.Form.PropertyForm.Visible);
                Assert.Equal("Config", b.Form.PropertyForm.Text);
                // The character_default preset must be in the view's table right after start; the
                // menu item test later finds the same name among the Preset choices.
                Assert.NotNull(b.View.ModelPreset["character_default"]);
                Assert.True(MenuManager.Current.ContentLoaded);
                // An empty error log shows that start-up logged no exception.
                Assert.Empty(b.ErrorLines());
            }
        }

        [Fact]
        public void StatusBarShowsControlAndGamePositions()
        {
            using (var b = new Builder())
            {
                // Expected mapping: the centre goes to about (0,0), the bottom-right pixel to
                // (5.5,-3.5) and the top-left to (-5.5,3.5), so game Y grows upwards while control
                // Y grows downwards.
                int w = b.View.Width, h = b.View.Height;
                // The centre uses NearVector because w / 2 truncates, so with an odd width or
                // height the point lies up to half a pixel off the true centre.
                Assert.Equal(new Vector2(0f, 0f), b.Form.GamePosition(new Point(w / 2, h / 2)), new NearVector());
                Assert.Equal(new Vector2(5.5f, -3.5f), b.Form.GamePosition(new Point(w, h)));
                Assert.Equal(new Vector2(-5.5f, 3.5f), b.Form.GamePosition(new Point(0, 0)));

                b.Mouse("MouseMove", w / 4, h / 4);

                // The control label shows raw pixels as "[x ; y]". The game label uses the same
                // pattern with the mapped floats, so its expected text is built with string.Format
                // rather than written out.
                Assert.Equal(string.Format("[{0} ; {1}]", w / 4, h / 4), b.Field<ToolStripStatusLabel>("statusLabelControl").Text);
                Vector2 game = b.Form.GamePosition(new Point(w / 4, h / 4));
                Assert.Equal(string.Format("[{0} ; {1}]", game.X, game.Y), b.Field<ToolStripStatusLabel>("statusLabelGame").Text);
            }
        }

        /// <summary>
        /// Counts two vectors as equal when they are less than 0.02 game units apart.
        /// </summary>
        private class NearVector : System.Collections.Generic.IEqualityComparer<Vector2>
        {
            public bool Equals(Vector2 x, Vector2 y) { return Vector2.Distance(x, y) < 0.02f; }
            /// <summary>
            /// A constant hash puts every vector in one bucket, which keeps hashing consistent with
            /// the tolerance-based Equals.
            /// </summary>
            public int GetHashCode(Vector2 v) { return 0; }
        }

        [Fact]
        public void NewLevelIsSavedAndLoadedBack()
        {
            using (var b = new Builder())
            {
                // Level must be the draw target before New, so that New builds a level rather than
                // a menu.
                b.Target(LBCDrawTarget.Level);
                b.Click("newLevelToolStripMenuItem");
                LevelConfig config = b.View.ActualLevel.Config;
                Assert.Equal("New Level", b.Field<ToolStripStatusLabel>("statusLabelFilename").Text);
                // A fresh level holds exactly one respawn, at (1,1).
                Assert.Equal(new Vector2(1f, 1f), config.Respawns.Single());
                // The config window edits the very LevelConfig instance the view holds.
                Assert.Same(config, b.Form.PropertyForm.ActualLevel.Config);
                b.Click("respawnPointToolStripMenuItem");
                // Placing a respawn at the view centre makes two respawns, which the reload must
                // still show.
                b.Mouse("MouseDown", b.View.Width / 2, b.View.Height / 2);
                string file = Path.Combine(Builder.TempFolder(), "level.xml");

                Assert.True(b.Form.SaveLevel(file));
                b.Form.LoadFile(file);

                // Loading raises one dialog, the HUD descriptor prompt, and the recorded list
                // holds only that entry.
                Assert.Equal("DialogForm: Open HUD descriptor", b.Dialogs.Single());
                // The reload builds a new config object, yet it holds both respawns, so the centre
                // click reached the file.
                Assert.NotSame(config, b.View.ActualLevel.Config);
                Assert.Equal(2, b.View.ActualLevel.Config.Respawns.Count);
                // After loading, the config window follows the newly loaded level.
                Assert.Same(b.View.ActualLevel, b.Form.PropertyForm.ActualLevel);
                Assert.Equal(file, b.Field<ToolStripStatusLabel>("statusLabelFilename").Text);
            }
        }

        [Fact]
        public void ABadLevelFileFailsWithALogLine()
        {
            using (var b = new Builder())
            {
                b.Target(LBCDrawTarget.Level);
                string file = Path.Combine(Builder.TempFolder(), "bad.xml");
                // The XML ends inside Platforms, so deserialising it fails.
                File.WriteAllText(file, "<LevelConfig><Platforms>");

                b.Form.LoadFile(file);

                // The failure shows up both as a Load Failed message box and in the error log.
                Assert.Contains("MessageBoxForm: Load Failed", b.Dialogs);
                // No partly built level is left on the view.
                Assert.Null(b.View.ActualLevel);
                // Only one line is unindented, the header; it names the Load Level context.
                // Indented lines below it hold inner exceptions.
                Assert.Contains("Load Level", b.ErrorLines().Single(l => !l.StartsWith("\t")));
            }
        }

        [Fact]
        public void InsertExceptionLogsTheInnerExceptionsIndentedAndBlinks()
        {
            using (var b = new Builder())
            {
                // A three-deep chain (outer, inner, deepest), used to check that each exception
                // gets its own line.
                var inner = new ArgumentException("inner", new IOException("deepest"));

                b.Form.InsertException(new InvalidOperationException("outer", inner), "context");

                string[] lines = b.ErrorLines();
                // The header line is a timestamp, the type name, the message and the context. Each
                // nested exception follows without timestamp or context, with one more tab per
                // level of depth.
                Assert.Equal(3, lines.Length);
                Assert.EndsWith(" InvalidOperationException: outer context", lines[0]);
                // The text before " Invalid" must parse as a DateTime, which shows the line starts
                // with a timestamp.
                Assert.True(DateTime.TryParse(lines[0].Substring(0, lines[0].IndexOf(" Invalid")), out DateTime _));
                Assert.Equal("\tArgumentException: inner", lines[1]);
                Assert.Equal("\t\tIOException: deepest", lines[2]);
                // Inserting an exception also enables timer1.
                Assert.True(b.Field<Timer>("timer1").Enabled);
            }
        }

        [Fact]
        public void ShowItemsSetTheViewPropertyInTheirTag()
        {
            using (var b = new Builder())
            {
                // Each Show item carries in its Tag the name of a bool property on
                // LevelBuilderControl, which the loop reads by reflection.
                var items = b.Field<ToolStripMenuItem>("showToolStripMenuItem").DropDownItems.Cast<ToolStripMenuItem>().ToList();
                // There are eight items, and each flag is expected to be on at start.
                Assert.Equal(8, items.Count);
                foreach (ToolStripMenuItem item in items)
                {
                    var property = typeof(LevelBuilderControl).GetProperty((string)item.Tag);
                    Assert.True((bool)property.GetValue(b.View, null));
                    // One click must turn that item's own property off.
                    item.PerformClick();
                    Assert.False((bool)property.GetValue(b.View, null));
                }

                // Enable Redraw toggles the view's redraw timer: the first click starts it and the
                // second stops it.
                b.Click("enableRedrawToolStripMenuItem");
                Assert.True(b.View.TimerRedraw.Enabled);
                b.Click("enableRedrawToolStripMenuItem");
                Assert.False(b.View.TimerRedraw.Enabled);
                Assert.Empty(b.ErrorLines());
            }
        }

        [Fact]
        public void SaveScreenWritesAPngOfTheAskedSize()
        {
            using (var b = new Builder())
            {
                b.Target(LBCDrawTarget.Level);
                b.Click("newLevelToolStripMenuItem");
                var stream = new MemoryStream();

                // Asks for a 320 by 200 image; the last argument is passed through and not checked
                // here.
                b.View.DrawToStreamAsPng(stream, 320, 200, 4);

                // Rewinds the stream before reading, since the write left the position at its end.
                stream.Position = 0;
                using (var image = Image.FromStream(stream))
                {
                    // The decoded size matches the request, and RawFormat confirms PNG encoding.
                    Assert.Equal(new Size(320, 200), image.Size);
                    Assert.Equal(System.Drawing.Imaging.ImageFormat.Png, image.RawFormat);
                }
            }
        }

        [Fact]
        public void DeployWritesTheLevelAndAddsThePresetOnce()
        {
            using (var b = new Builder())
            {
                // Builds a throwaway game folder with the folders deploy writes into. It copies
                // the collector from the working directory so the original file stays untouched.
                string game = Builder.TempFolder();
                Directory.CreateDirectory(Path.Combine(game, "Configuration"));
                Directory.CreateDirectory(Path.Combine(game, "Content/levels/preview"));
                string collector = Path.Combine(game, "Configuration/ModelCollector.xml");
                File.Copy("Configuration/ModelCollector.xml", collector);
                b.Target(LBCDrawTarget.Level);
                b.Click("newLevelToolStripMenuItem");
                b.Field<TextBox>("textBoxModelCollector").Text = collector;
                b.Field<TextBox>("textBoxLevelName").Text = "deployed";
                b.Click("deployToolStripMenuItem");
                var list = b.Field<ListPropertyGrid>("listPropertyGridCollector");
                // Deploy fills the collector list with one entry from the copied file.
                Assert.Single(list.DataSource);
                // The first toolbar button of the list grid adds an entry, which gives two.
                Builder.Get<ToolStrip>(list, "toolbar").Items[0].PerformClick();
                Assert.Equal(2, list.DataSource.Count);

                // button3 is pressed first, then button1; the assertions below show the level, the
                // preset and the preview that result.
                b.Field<Button>("button3").PerformClick();
                b.Field<Button>("button1").PerformClick();

                Assert.Contains("MessageBoxForm: Level Deployed", b.Dialogs);
                // The rewritten collector is read back and must hold exactly one preset of type
                // Level.
                ModelPreset preset = ModelCollector.Deserialize(collector).Single(p => p.PresetType == ModelPresetType.Level);
                Assert.Equal(new[] { "deployed", "Levels/deployed.xml", "levels/preview/deployed" }, new[] { preset.ModelName, preset.Param, preset.PreviewPath });
                // The level XML lands under Levels relative to the current directory, not inside
                // the game folder.
                Assert.True(File.Exists("Levels/deployed.xml"));
                // The compiled preview must begin with the letters XNB, and a PNG copy must sit
                // beside it.
                Assert.Equal("XNB", File.ReadAllText(Path.Combine(game, "Content/levels/preview/deployed.xnb")).Substring(0, 3));
                Assert.True(File.Exists(Path.Combine(game, "Content/levels/preview/deployed.png")));
                Assert.Empty(b.ErrorLines());
                // Deletes the level file, which was written outside the temp folder, so later runs
                // start without it.
                File.Delete("Levels/deployed.xml");
            }
        }
    }
}
