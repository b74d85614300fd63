/*
 * Hosts the level editor's main window: a LevelBuilderControl canvas surrounded by menus, a status
 * strip and four collapsible panels (deploy, camera, temporary background and screenshot). Menu
 * choices set editMode and selectedItem, and a mouse-down on the canvas then converts the click to
 * game units with GamePosition and adds the chosen level object, waypoint or menu item. Each added
 * object is pushed on the history stack, which Undo pops. The canvas's DrawTarget decides what
 * Load, Save and New act on, and LoadFile and CreateNew clear the history. Most handler failures
 * go through InsertException, which appends to error.log and blinks the status-bar indicator
 * through timer1.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using BrariTro.Episode1;
using BrariTro.Episode1.Components.Particles.ParticleSystems;
using BrariTro.Episode1.Configuration;
using BrariTro.Episode1.Levels;
using BrariTro.Episode1.Controller;
using AI = BrariTro.Episode1.Controller.AI;
using BrariTro.LevelBuilder.Helper;
using BrariTro.LevelBuilder.Library;
using Microsoft.Xna.Framework;
using BrariTro.TextureMenu;
using BrariTro.TextureMenu.Configuration;
using BrariTro.TextureMenu.Items;
using BrariTro.Util;
using Point = System.Drawing.Point;
using Rectangle = System.Drawing.Rectangle;
using Color = System.Drawing.Color;



namespace BrariTro.LevelBuilder
{
    public class MainForm : Form
    {
        /// <summary>
        /// Chosen through the Edit menu. MouseDown and MouseMove switch on it, so Insert needs
        /// selectedItem set first, and Move relies on isMouseDown and LastMouseLocation.
        /// </summary>
        private LBEditMode editMode;
        /// <summary>
        /// Number of blink ticks timer1 has run since the last error; InsertException resets it to
        /// 0 and timer1_Tick stops at 10.
        /// </summary>
        private int errorTicks;
        /// <summary>
        /// Menu item last picked for insertion. MouseDown compares it by reference against the
        /// insert menu items to decide what to add, and it is null after Nothing is chosen.
        /// </summary>
        private ToolStripMenuItem selectedItem;
        private PropertyForm propertyForm;
        /// <summary>
        /// Undo history of inserted objects, newest on top. It is non-generic because it holds
        /// mixed types: respawn Vector2 values (boxed copies), configs, particle generators,
        /// waypoint nodes and menu displayables. Undo tells them apart by type test, so anything
        /// pushed here needs a matching branch in undoToolStripMenuItem_Click.
        /// </summary>
        private Stack history = new Stack();
        /// <summary>
        /// The constructor opens it in append mode on error.log in the working directory; only
        /// InsertException writes to it, flushing after each entry.
        /// </summary>
        private TextWriter ErrorLog;

        /// <summary>
        /// Created on first read and given levelBuilder, so it must not be read before
        /// InitializeComponent has created the control; the insert handlers take their default
        /// configs from it.
        /// </summary>
        private DefaultsForm LibraryForm 
        {
            get {
                if (defaults == null)
                    defaults = new DefaultsForm(levelBuilder); 
                return defaults;
            }
        }
        private DefaultsForm defaults;
        
        /// <summary>
        /// Recreated on demand: when the window closes, propertyForm_FormClosed nulls the field,
        /// and the next read builds a new PropertyForm bound to the library form and the current
        /// level.
        /// </summary>
        public PropertyForm PropertyForm
        {
            get
            {
                if (propertyForm == null)
                {
                    propertyForm = new PropertyForm(LibraryForm, levelBuilder);
                    propertyForm.FormClosed +=new FormClosedEventHandler(propertyForm_FormClosed);
                    // A freshly built form starts on whatever level the canvas holds now, so
                    // reopening it after a close shows the current level.
                    propertyForm.ActualLevel = levelBuilder.ActualLevel;
                }
                return propertyForm;
            }
        }

        /// <summary>
        /// Game-space size the canvas spans, used by GamePosition: the control's width maps to 11
        /// units centered on 0 (−5.5 to 5.5), and its height maps to 7 units (3.5 at the top to
        /// −3.5 at the bottom).
        /// </summary>
        private float widthCapacity = 11f;
        private float heightCapacity = 7f;

        public MainForm()
        {
            
            // InitializeComponent must run first, because the PropertyForm and LibraryForm getters
            // and the WaypointForm below all take levelBuilder, which it creates.
            InitializeComponent();
            // Reading PropertyForm builds the property window and hooks its FormClosed handler
            // before the window is shown.
            this.PropertyForm.Show();
            propertyForm.FormClosed += new FormClosedEventHandler(propertyForm_FormClosed);

            // Default collector location, resolved against the working directory four levels up.
            // Deploy finds the game's Content folder two directory levels above this file, and
            // double-clicking the box picks a different file.
            textBoxModelCollector.Text = Path.GetFullPath(@"../../../../BrariTro/Configuration/ModelCollector.xml");
            // FileMode.Append keeps entries from earlier sessions and creates the file if it is
            // missing.
            ErrorLog = new StreamWriter(new FileStream("error.log",FileMode.Append,FileAccess.Write));

            cameraPerspective = new CameraAndPerspective();
            propertyGridCamera.SelectedObject = cameraPerspective;
            
            // Fills the draw-target combo with every LBCDrawTarget value, so
            // drawTypeMenuItem_SelectedIndexChanged can cast the selected item straight back to
            // the enum.
            foreach (var type in Enum.GetValues(typeof(LBCDrawTarget)))
                drawTargetMenuItem.Items.Add(type);

            // The camera panel is widened to 300 here, and checkBoxWP7view_CheckedChanged uses
            // this width as the canvas's left edge.
            groupBoxCamera.Width = 300;

            {//Subscribe, initialize
                EventHandler changeInLevelBuilder_CheckedChanged = new EventHandler(ShowInLevelBuilder_CheckedChanged);
                // Each Show item's Tag names a bool property on levelBuilder. Setting Checked to
                // true after subscribing fires ShowInLevelBuilder_CheckedChanged for items that
                // start unchecked, so every one of those overlays begins switched on.
                foreach (ToolStripMenuItem item in showToolStripMenuItem.DropDownItems)
                {
                    item.CheckedChanged += changeInLevelBuilder_CheckedChanged;
                    item.CheckOnClick = true;
                    item.Checked = true;
                }
                // Setting the index raises the combo's SelectedIndexChanged handler. Index 0 is
                // Windows, so the phone-sized view starts off.
                toolStripComboBoxOS.SelectedIndex = 0;
                // Selects the first LBCDrawTarget value, which its handler passes on to
                // levelBuilder.DrawTarget.
                drawTargetMenuItem.SelectedIndex = 0;
                // Keys must equal the Tag strings of the menu items wired to
                // ChangeTargetVisibility_Click; each target wraps one collapsible group box with
                // the size given here.
                visibilityTargets = new Dictionary<string, VisibilityChangeTarget>();
                visibilityTargets.Add("groupBoxDeploy", new VisibilityChangeTarget(groupBoxDeploy) { Height = 300 });
                visibilityTargets.Add("groupBoxCamera", new VisibilityChangeTarget(groupBoxCamera) { Width = 300 });
                visibilityTargets.Add("groupBoxBackground", new VisibilityChangeTarget(groupBoxBackground) { Height = 148 });
                visibilityTargets.Add("groupBoxSaveScreen", new VisibilityChangeTarget(groupBoxSaveScreen) { Width = 131 });
                // Created now rather than on first use, because waypoint insertion in MouseDown
                // reads waypointsForm.Waypoints even if the editor window was never opened.
                waypointsForm = new WaypointForm(levelBuilder);
            }

         }
      
        

        #region Auxiliary methods
        /// <summary>
        /// Writes one line with the time in general format, the exception type, its message and the
        /// caller's context, then one line per inner exception, each indented one tab deeper than
        /// the one before. Flushing after every entry keeps the log on disk if the process ends
        /// abruptly. Restarting timer1 with errorTicks at 0 makes the indicator blink again, even
        /// while an earlier blink is still running.
        /// </summary>
        public void InsertException(Exception exc, string message="")
        {
            ErrorLog.WriteLine("{0:G} {1}: {2} {3}",DateTime.Now, exc.GetType().Name, exc.Message, message);
            Exception inner = exc.InnerException;
            string identacion = "\t";
            while (inner != null)
            {
                ErrorLog.WriteLine("{0}{1}: {2}",identacion,inner.GetType().Name,inner.Message);
                identacion += "\t";
                inner = inner.InnerException;
            }
            ErrorLog.Flush();
            errorTicks = 0;
            timer1.Start();       
        }
        /// <summary>
        /// Linear map from control pixels to game units, with Y flipped so up is positive, rounded
        /// to two decimals. On an 800x480 canvas, (400,240) gives (0,0) and (0,0) gives (−5.5,
        /// 3.5). For (200,120), x = 0.25·11 − 5.5 = −2.75 and y = −(0.25·7 − 3.5) = 1.75. It uses
        /// only the control size and the two capacity fields, not the camera matrices.
        /// </summary>
        public Vector2 GamePosition(Point e)
        {
            float x =  ((float)e.X / levelBuilder.Width) * widthCapacity - widthCapacity / 2;
            float y = (((float)e.Y / levelBuilder.Height) * heightCapacity - heightCapacity / 2) * -1;
            return new Vector2((float)Math.Round(x,2),(float)Math.Round(y,2));
        }

        /// <summary>
        /// Unprojects through the game's camera with ScreenToWorldPosition and drops Z, so unlike
        /// GamePosition it follows camera changes.
        /// </summary>
        public Vector2 MouseToGamePosition(Point e)
        {
            Vector3 result = levelBuilder.Game.ScreenToWorldPosition(new Vector2(e.X, e.Y));
            return new Vector2(result.X, result.Y);
        }

        /// <summary>
        /// Returns false instead of throwing so that Deploy can stop. The status bar shows the
        /// filename only after a successful write.
        /// </summary>
        public bool SaveLevel(string filename)
        {
            try
            {
                levelBuilder.ActualLevel.Config.SaveLevel(filename);
                statusLabelFilename.Text = filename;
                return true;
            }
            catch (Exception exc)
            {
                InsertException(exc,"Save Level");
                MessageBox.Show(exc.Message, "Save Level Failed", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

        }

        /// <summary>
        /// Assigns the deserialized collector to the field and to the grid in one step. If reading
        /// fails, both keep their previous values and the error is logged and shown.
        /// </summary>
        private void LoadModelCollector()
        {
            try
            {
                listPropertyGridCollector.DataSource = collector = ModelCollector.Deserialize(textBoxModelCollector.Text);
            }
            catch (Exception exc)
            {
                InsertException(exc, "LoadModelCollector");
                MessageBox.Show(exc.Message, exc.GetType().Name, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Runs its steps in order: optional preview build, level save, then collector update. The
        /// first failure returns false and skips the later steps, and true means every step that
        /// ran succeeded.
        /// </summary>
        public bool Deploy()
        {
            // Two directory levels above the collector file: for
            // …/BrariTro/Configuration/ModelCollector.xml this is …/BrariTro, whose Content
            // subfolder receives the preview.
            string levelPath = Path.GetDirectoryName(Path.GetDirectoryName(textBoxModelCollector.Text));

            if (checkBoxGeneratePreview.Checked)
            {
                try
                {
                    BuildLevelPreview(Path.Combine(levelPath, "Content"));
                }
                catch (Exception exc)
                {
                    InsertException(exc, "BuildLevelPreview");
                    return false;
                }
            }

            // The level name NewLevel gives Levels/NewLevel.xml, and the same string serves as the
            // save path and as the Param key looked up in the collector.
            string relatedPath = string.Format("Levels/{0}.xml", textBoxLevelName.Text);

            // SaveLevel has already logged and shown any failure, so Deploy just stops here.
            if (!SaveLevel(relatedPath))
                return false;

            try
            {
                // A preset is added only when no entry has this Param yet, so redeploying the same
                // level name rewrites the level file but leaves the collector unchanged. If the
                // collector never loaded, Count throws on the null source and the catch below
                // reports it.
                if (collector.Count(p => { return p.Param == relatedPath; }) == 0)
                {
                    ModelPreset preset = new ModelPreset()
                    {
                        PresetType = ModelPresetType.Level,
                        ModelName = textBoxLevelName.Text,
                        PreviewPath = textBoxPreviewPath.Text,
                        Param = relatedPath
                    };
                    collector.Add(preset);
                    // The collector XML is rewritten only when a preset was added.
                    collector.SaveXML(textBoxModelCollector.Text);
                }
            }
            catch (Exception exc)
            {
                InsertException(exc, "Deploy");
                MessageBox.Show(exc.Message, exc.GetType().Name, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Renders the current level at 800x480 with antialias 8 to a PNG in the temp folder, and
        /// has ContentBuilder compile it to an .xnb under temp/content. It then moves the .xnb and
        /// copies the PNG into the content folder at the preview path. With preview path
        /// levels/preview/NewLevel, the results are Content/levels/preview/NewLevel.xnb with
        /// NewLevel.png beside it.
        /// </summary>
        private void BuildLevelPreview(string contentFolder)
        {
            // Resets the game to the default 16:9 matrices before drawing, so the preview does not
            // use a custom camera set in the camera panel, and the camera stays reset afterwards.
            levelBuilder.Game.InitializeMatrices(16f / 9f);
            // Only the file-name part of the preview path is used in temp (NewLevel from
            // levels/preview/NewLevel); the built texture is picked up from this path after Build.
            string relBuildTempPath = Path.Combine(Path.Combine(Path.GetTempPath(), "content"), Path.GetFileName(textBoxPreviewPath.Text)) + ".xnb";
            string absPngTempPath = Path.Combine(Path.GetTempPath(), Path.GetFileName(textBoxPreviewPath.Text)) + ".png";
            using (var file = File.Create(absPngTempPath))
            {                
                levelBuilder.DrawToStreamAsPng(file, 800, 480, 8);
            }
            // Builds for the Windows platform and the Reach profile, with temp as the root, which
            // is why relBuildTempPath looks under temp/content.
            using (var builder = new ContentBuilder.ContentBuilder(Path.GetTempPath()){XnaPlatform="Windows", XnaProfile="Reach"})
            {
                builder.AddTexture(absPngTempPath);
                builder.Build();
                string destination = Path.Combine(contentFolder, textBoxPreviewPath.Text)+".xnb";
                // Checked after the build, so nothing in the content tree is touched when the
                // folder is missing. The thrown exception reaches Deploy's catch, which logs it
                // and returns false.
                if (!Directory.Exists(contentFolder))
                {
                    MessageBox.Show("Content directory does not exist.",contentFolder, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    throw new DirectoryNotFoundException("Content directory does not exist: "+contentFolder);
                }

                // File.Move and the two-argument File.Copy both throw if the target exists, so old
                // preview files are deleted first.
                if (File.Exists(destination))
                    File.Delete(destination);

                string temp = Path.Combine( Path.GetDirectoryName(destination), Path.GetFileName(textBoxPreviewPath.Text)+".png");
                if (File.Exists(temp))
                    File.Delete(temp);

                File.Move(relBuildTempPath, destination);
                File.Copy(absPngTempPath, temp);
            }
        }

        /// <summary>
        /// Lets the PropertyForm getter build a new window next time, since a closed form cannot be
        /// shown again.
        /// </summary>
        private void propertyForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            propertyForm = null;
        }
        #endregion
        #region Events
        /// <summary>
        /// Read Config menu item: reloads platform definitions on the canvas, and failures go to
        /// stderr and to the log.
        /// </summary>
        private void reloadPlatformsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                levelBuilder.ReloadPlatforms();
            }
            catch (Exception exc)
            {
                Console.Error.WriteLine(exc);
                this.InsertException(exc,"reloadPlatforms");
            }

        }

        /// <summary>
        /// Shared by every insert menu item. The clicked item itself becomes selectedItem, and
        /// MouseDown and MouseMove branch on which one it is.
        /// </summary>
        private void inserToolStripMenuItem_Click(object sender, EventArgs e)
        {
            editMode = LBEditMode.Insert;
            levelBuilder.Cursor = Cursors.Cross;
            selectedItem = sender as ToolStripMenuItem;
                      
        }

        /// <summary>
        /// Leaves insert mode and parks the insert preview at (999, 999), far outside the −5.5..5.5
        /// by −3.5..3.5 range that GamePosition produces.
        /// </summary>
        private void nothingToolStripMenuItem_Click(object sender, EventArgs e)
        {
            levelBuilder.Cursor = Cursors.Default;
            selectedItem = null;
            editMode = LBEditMode.None;
            levelBuilder.MovePreview(new Vector2(999, 999));
        }

        /// <summary>
        /// Inserts only on a left click in Insert mode, and only for the matching draw target with
        /// a loaded level or menu. Every object added is pushed on history so that Undo can remove
        /// it. The pointer location and pressed state are recorded in every mode so that Move can
        /// compute drag deltas.
        /// </summary>
        private void levelBuilderControl_MouseDown(object sender, MouseEventArgs e)
        {
            switch (editMode)
            {
                case LBEditMode.Insert:
                    if (e.Button == MouseButtons.Left)
                    {
                        if (levelBuilder.DrawTarget == LBCDrawTarget.Level && levelBuilder.ActualLevel != null)
                        {
                            // The click in game units, shared by all the level insert branches
                            // below.
                            Vector2 pos = GamePosition(e.Location);
                            if (selectedItem == respawnPointToolStripMenuItem)
                            {
                                // Pushed as a boxed copy; Undo later removes the first equal
                                // position from Respawns.
                                history.Push(pos);
                                levelBuilder.ActualLevel.Config.Respawns.Add(pos);
                                levelBuilder.Invalidate();
                            }
                            if (selectedItem == platformToolStripMenuItem)
                            {
                                // Numbered by the platform count plus one: library name Platform
                                // with three platforms placed gives Platform4.
                                string name = LibraryForm.Platform.Name + (levelBuilder.ActualLevel.PlatformModels.Count + 1);
                                PlatformConfig config =  LibraryForm.Platform;
                                config.Name = name;
                                // Keeps the library config's Z depth and moves only X and Y to the
                                // click.
                                config.Transforms.Translation = new Vector3(pos, config.Transforms.Translation.Z);
                                try
                                {
                                    this.levelBuilder.AddPlatform(config);
                                    // Pushed only after AddPlatform succeeds, so a failed insert
                                    // leaves nothing to undo.
                                    history.Push(config);
                                }
                                catch (Exception exc)
                                {
                                    InsertException(exc, "insertPlatform"); 
                                }
                            }

                            if (selectedItem == powerUpPointToolStripMenuItem)
                            {
                                PowerUpConfig config = LibraryForm.PowerUp;
                                config.Transforms.Translation = new Vector3(pos, config.Transforms.Translation.Z);
                                try
                                {
                                    // As with platforms, history gets the config only after the
                                    // add succeeds.
                                    this.levelBuilder.AddPoweup(config);
                                    history.Push(config);
                                }
                                catch (Exception exc)
                                {
                                   InsertException(exc, "Insert powerup");
                                }
                            }

                            if (selectedItem == backgroundItemToolStripMenuItem)
                            {
                                try
                                {
                                    BackgroundItemConfig config = LibraryForm.BackgroundItem;
                                    config.Transforms.Translation = new Vector3(pos, config.Transforms.Translation.Z);
                                    this.levelBuilder.AddBackgroundItem(config);
                                    // Any failure here, including reading the library default, is
                                    // logged and also shown to the user.
                                    history.Push(config);
                                }
                                catch (Exception exc)
                                {
                                    InsertException(exc, "Add background item");
                                    MessageBox.Show(exc.Message, exc.GetType().Name, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                }
                            }

                            if (selectedItem == particleEffectToolStripMenuItem)
                            {
                                // Particle generators have no library default, so a new one is
                                // placed at the click with Z 0.
                                ParticleEffectGenerator particles = new ParticleEffectGenerator();
                                particles.Position = new Vector3(pos, 0f);
                                history.Push(particles);
                                // A loaded level may carry no particle list, so the list is
                                // created on the first insert.
                                if (levelBuilder.ActualLevel.Config.Particles == null)
                                    levelBuilder.ActualLevel.Config.Particles = new List<ParticleEffectGenerator>();
                                levelBuilder.ActualLevel.Config.Particles.Add(particles);
                                levelBuilder.Invalidate();
                            }
                            if (selectedItem == waypointsToolStripMenuItem)
                            {
                                // Names start at node plus the current count and step up until
                                // unused: with 3 nodes where node3 already exists, the new node
                                // becomes node4.
                                int oldcount = waypointsForm.Waypoints.AllWaypoints.Count;
                                // New nodes are both a player start and a patrol point until they
                                // are edited in the waypoint form.
                                AI.WPNode newNode = new AI.WPNode() 
                                { 
                                    Behaviour = AI.NodeBahaviour.PlayerStart | AI.NodeBahaviour.PatrolPoint,//Default
                                    Position = pos,
                                    Name = string.Format("node{0}", oldcount)
                                };
                                while (waypointsForm.Waypoints.AllWaypoints.ContainsKey(newNode.Name))
                                    newNode.Name = string.Format("node{0}",++oldcount);
                                
                                waypointsForm.Waypoints.AllWaypoints.Add(newNode.Name, newNode);
                                history.Push(newNode);
                                // The waypoint form's list and the canvas show the new node only
                                // after these refreshes.
                                waypointsForm.InvalidateSource();
                                levelBuilder.Invalidate();
                            }
                        }
                        if (levelBuilder.DrawTarget == LBCDrawTarget.Menu && levelBuilder.CustomMenu != null)
                        {
                            if (selectedItem == activemiToolStripMenuItem)
                            {
                                try
                                {
                                    AMenuItem item = LibraryForm.ActiveMenuItem;
                                    if (levelBuilder.CustomMenu.MenuItems == null)
                                        levelBuilder.CustomMenu.MenuItems = new List<AMenuItem>();
                                    // Offset that moves the top-left corner of the item's bounds
                                    // to the click, in raw control pixels rather than game units:
                                    // bounds at (100,50) and a click at (300,200) give a move of
                                    // (200,150).
                                    Microsoft.Xna.Framework.Point relMove = new Microsoft.Xna.Framework.Point(e.X - item.Bounds.X, e.Y - item.Bounds.Y);
                                    item.Move(relMove);
                                    levelBuilder.CustomMenu.MenuItems.Add(item);
                                    // Runs after the add, when the list already holds the item.
                                    // Its unformatted name differs from each formatted candidate,
                                    // so the item is not counted against itself. A name that is
                                    // not a valid format string throws here and lands in the
                                    // catch.
                                    SetDisplayableName<AMenuItem>(item, levelBuilder.CustomMenu.MenuItems);
                                    history.Push(item);
                                }
                                catch (Exception)
                                {
                                    // Any failure, including a missing library selection, is shown
                                    // as this hint and is not logged.
                                    MessageBox.Show("Pick a menu item from the Library form");
                                }

                                    
                            }
                            if (selectedItem == inactivemiToolStripMenuItem)
                            {
                                try
                                {
                                    ADisplayable displayable = LibraryForm.InactiveMenuItem;
                                    if (levelBuilder.CustomMenu.InactiveItems == null)
                                        levelBuilder.CustomMenu.InactiveItems = new List<ADisplayable>();
                                    // Same corner-to-click offset as for active items.
                                    Microsoft.Xna.Framework.Point relMove = new Microsoft.Xna.Framework.Point(e.X - displayable.Bounds.X, e.Y - displayable.Bounds.Y);
                                    displayable.Move(relMove);
                                    levelBuilder.CustomMenu.InactiveItems.Add(displayable);
                                    SetDisplayableName<ADisplayable>(displayable, levelBuilder.CustomMenu.InactiveItems);
                                    history.Push(displayable);
                                }
                                catch (Exception)
                                {
                                    MessageBox.Show("Pick a item from the Library form");
                                }        
                            }
                            // Redraws after either menu branch, even when nothing was added.
                            levelBuilder.Invalidate();
                        }

                    }
                    break;
                case LBEditMode.Move:
                    // In Move mode a press only changes the cursor; MouseMove handles the drag and
                    // MouseUp ends it.
                    this.Cursor = Cursors.SizeAll;
                    break;
            }
            LastMouseLocation = e.Location;
            isMouseDown = true;
        }

        /// <summary>
        /// The item's current Name is used as a format string with {0} replaced by a counter, which
        /// counts up from 0 until no item in the list has that name. Example: "Button{0}" becomes
        /// "Button0", or "Button1" when "Button0" is taken. A name with no {0} is kept as it is.
        /// </summary>
        private void SetDisplayableName<T>(T mi, List<T> items) where T : ADisplayable
        {
            string newName;
            int i=0;
                do
                {
                    newName = string.Format(mi.Name, i++);
                }
                while (newName != mi.Name && items.Count(item => { return item.Name == newName; }) > 0);
                mi.Name = newName;
        }

        /// <summary>
        /// Last pointer position seen by MouseDown or MouseMove; Move mode turns the difference
        /// into a drag delta.
        /// </summary>
        Point LastMouseLocation;
        bool isMouseDown = false;
        /// <summary>
        /// Always updates both status labels, one with raw control pixels and one with the
        /// GamePosition result. In Insert mode, with the preview on, it moves a model preview to
        /// the pointer. In Move mode, while the button is held, it forwards the pixel delta since
        /// the previous event to the property form.
        /// </summary>
        private void levelBuilderControl_MouseMove(object sender, MouseEventArgs e)
        {

            Vector2 res = GamePosition(e.Location);
            statusLabelControl.Text = String.Format("[{0} ; {1}]", e.X, e.Y);
            statusLabelGame.Text = String.Format("[{0} ; {1}]", res.X, res.Y);

            switch (editMode)
            {
                case LBEditMode.Insert:
                    // Items with a Tag (W on waypoints, M on menu items) get no model preview.
                    if (levelBuilder.ShowInsertPreview && selectedItem.Tag == null)
                    {
                        List<LibraryItem> models = null;
                        AVisibleComponentConfig defaults = null;
                        try
                        {
                            if (selectedItem == powerUpPointToolStripMenuItem)
                            {
                                models = LibraryForm.ModelLibrary.Powerups;
                                defaults = LibraryForm.PowerUp;
                            }
                            if (selectedItem == platformToolStripMenuItem)
                            {
                                models = LibraryForm.ModelLibrary.Platforms;
                                defaults = LibraryForm.Platform;
                            }
                            if (selectedItem == backgroundItemToolStripMenuItem)
                            {
                                models = LibraryForm.ModelLibrary.BackgroundItems;
                                defaults = LibraryForm.BackgroundItem;
                            }
                            // Looks up the library entry whose path matches the default's
                            // ModelPath in the list for the selected kind. Its model is then drawn
                            // at the default's transforms, with X and Y set to the pointer.
                            BrariTro.LevelBuilder.Library.LibraryItem item = LibraryForm.ModelLibrary.FindByPath(defaults.ModelPath, models);
                            defaults.Transforms.Translation = new Vector3(res, defaults.Transforms.Translation.Z);
                            levelBuilder.MovePreview(defaults.Transforms, item.Model);
                        }
                        catch (Exception exc)
                        {
                            // If any step fails, the failure is logged and the position-only
                            // MovePreview overload is used instead.
                            InsertException(exc, "Move Preview");
                            levelBuilder.MovePreview(res);
                        }
                        
                    }
                    break;
                case LBEditMode.Move:
                    if (isMouseDown)
                    {
                        // Delta between consecutive events: from (100,100) to (103,98) gives
                        // (3,−2). Because LastMouseLocation updates on every move, the deltas add
                        // up to the whole drag.
                        Point diff = new Point(e.Location.X - LastMouseLocation.X, e.Location.Y - LastMouseLocation.Y);
                        this.PropertyForm.MoveSelection(diff);
                    }
                    break;
            }
            LastMouseLocation = e.Location;
        }

        /// <summary>
        /// Reloads the level on the canvas; failures are only logged.
        /// </summary>
        private void reloadLevelToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try { levelBuilder.ReloadLevel(); }
            catch (Exception exc) { InsertException(exc, "reload level"); }
        }

        /// <summary>
        /// Saves what the current draw target shows: a level through SaveLevel, a custom menu as
        /// XML, or the whole menu manager into a chosen folder. Because of the &amp;&amp; order, a
        /// dialog opens only when its target is active and has something to save.
        /// </summary>
        private void saveToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (levelBuilder.DrawTarget == LBCDrawTarget.Level && levelBuilder.ActualLevel != null
                && saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                SaveLevel(saveFileDialog1.FileName);
                return;
            }
            if (levelBuilder.DrawTarget == LBCDrawTarget.Menu && levelBuilder.CustomMenu != null
                && saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    // FileMode.Create truncates an existing file before the menu is written.
                    using (FileStream file = new FileStream(saveFileDialog1.FileName, FileMode.Create, FileAccess.Write))
                        levelBuilder.CustomMenu.SerializeXML(file);
                }
                catch (Exception exc) { InsertException(exc, "Save Custom Menu"); }
                   
                return;  
            }
            if (levelBuilder.DrawTarget == LBCDrawTarget.MenuManager
                && MenuManager.Current != null
                && folderBrowserDialog1.ShowDialog() == DialogResult.OK)
            {
                try 
                {
                    MenuManager.Current.SaveEverithing(folderBrowserDialog1.SelectedPath); 
                }
                catch (Exception exc) { InsertException(exc, "Save Menu Manager"); }
            }

        }

        /// <summary>
        /// With no draw target chosen, this opens the canvas context menu, which holds the
        /// draw-target combo, instead of a file dialog.
        /// </summary>
        private void loadToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (levelBuilder.DrawTarget == LBCDrawTarget.Nothing)
            {
                contextMenuStrip1.Show(levelBuilder, new Point(100, 100));
               
            }
            else if (openFileDialog1.ShowDialog() == DialogResult.OK)
                LoadFile(openFileDialog1.FileName);
        }
        /// <summary>
        /// Also used for drag-and-drop. Loads the file into whichever draw target is active and
        /// points the property form at the result. History is cleared whether or not the load
        /// succeeds, because its entries belong to the previous document.
        /// </summary>
        public void LoadFile(string fileName)
        {
            if (levelBuilder.DrawTarget == LBCDrawTarget.Nothing)
                return;

            try
            {
                switch (levelBuilder.DrawTarget)
                {
                    case LBCDrawTarget.Level:
                        levelBuilder.LoadLevel(fileName);
                        this.PropertyForm.ActualLevel = levelBuilder.ActualLevel;
                        break;
                    case LBCDrawTarget.MenuManager:
                        levelBuilder.LoadMenuManager(fileName);
                        this.PropertyForm.SetSource(MenuManager.Current);
                        break;
                    case LBCDrawTarget.Menu:
                        levelBuilder.LoadCustomMenu(fileName);
                        this.PropertyForm.CustomMenu = levelBuilder.CustomMenu;
                        break;
                }
                
                statusLabelFilename.Text = fileName;
            }
            catch (Exception exc)
            {
                // Only the level binding is cleared on failure, whatever the draw target was.
                this.PropertyForm.ActualLevel = null;
                InsertException(exc, "Load Level");
                MessageBox.Show(exc.Message, "Load Failed", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            history.Clear();
        }

        /// <summary>
        /// Creates an empty level or menu for the current target; any other target only gets a
        /// redraw and a cleared history.
        /// </summary>
        private void CreateNew_Click(object sender, EventArgs e)
        {
            switch (levelBuilder.DrawTarget)
            {
                case LBCDrawTarget.Level:
                    levelBuilder.NewLevel();
                    this.PropertyForm.ActualLevel = levelBuilder.ActualLevel;
                    statusLabelFilename.Text = "New Level";
                    break;
                case LBCDrawTarget.Menu:

                    // Both lists start empty, so insertions into the new menu skip their null
                    // checks.
                    levelBuilder.CustomMenu = new BrariTro.TextureMenu.Menu() 
                    { 
                        MenuItems = new List<AMenuItem>(),
                        InactiveItems = new List<ADisplayable>() };
                    // The new menu loads its content through the canvas's Content before it is
                    // drawn.
                    levelBuilder.CustomMenu.LoadContent(levelBuilder.Content);
                    statusLabelFilename.Text = "New Menu";
                    this.PropertyForm.CustomMenu = levelBuilder.CustomMenu;
                    
                    break;
            }
            levelBuilder.Invalidate();
            history.Clear();
        }

        /// <summary>
        /// Pops one history entry and removes that object from wherever insertion put it. Apart
        /// from the menu pair, the checks are independent ifs, so each entry is handled by the
        /// branch for its runtime type. Only insertions are recorded, so moves and property edits
        /// are not undone.
        /// </summary>
        private void undoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (history.Count > 0)
            {
                object last = history.Pop();
                if (last is PlatformConfig)
                    levelBuilder.RemovePlatform(last as PlatformConfig);
                // Unboxes the position. List.Remove drops the first equal entry, which may be an
                // earlier respawn at the same rounded spot.
                if (last is Vector2)
                    levelBuilder.ActualLevel.Config.Respawns.Remove((Vector2)last);
                if (last is PowerUpConfig)
                    levelBuilder.RemovePowerup(last as PowerUpConfig);
                if (last is BackgroundItemConfig)
                    levelBuilder.RemoveBackgroundItem(last as BackgroundItemConfig);
                if (last is ParticleEffectGenerator)
                    levelBuilder.ActualLevel.Config.Particles.Remove(last as ParticleEffectGenerator);
                // AMenuItem derives from ADisplayable, as SetDisplayableName's constraint
                // requires, so it is tested first and the else keeps active items from also being
                // looked up in InactiveItems.
                if (last is AMenuItem)
                    levelBuilder.CustomMenu.MenuItems.Remove(last as AMenuItem);
                else if (last is ADisplayable)
                    levelBuilder.CustomMenu.InactiveItems.Remove(last as ADisplayable);
                // Waypoints are removed by name from the waypoint set.
                if (last is AI.WPNode)                    
                    waypointsForm.Waypoints.Remove((last as AI.WPNode).Name);
                levelBuilder.Invalidate();
            }
        }

        /// <summary>
        /// Shows a fixed help message; the button the user chooses is not used.
        /// </summary>
        private void toolStripMenuItem2_Click(object sender, EventArgs e)
        {
            MessageBox.Show("Bude. Zatiaľ musíte použiť intuíciu.", "Help", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk);

        }

        /// <summary>
        /// Starts or stops the canvas redraw timer to match the AutoRedraw check, and calls it only
        /// when the timer's state differs.
        /// </summary>
        private void enableRedrawToolStripMenuItem_CheckedChanged(object sender, EventArgs e)
        {
            if(enableRedrawToolStripMenuItem.Checked)
            {
                if(!levelBuilder.TimerRedraw.Enabled)
                levelBuilder.TimerRedraw.Start();
            }
            else
                if(levelBuilder.TimerRedraw.Enabled)
                    levelBuilder.TimerRedraw.Stop();
        }

        private void redrawNowToolStripMenuItem_Click(object sender, EventArgs e)
        {
            levelBuilder.Invalidate();
        }

        /// <summary>
        /// Double-clicking the collector path box picks an XML file and reloads the collector grid
        /// from it. The filter set here stays on the shared openFileDialog1 for later Load dialogs.
        /// </summary>
        private void textBox1_DoubleClick(object sender, EventArgs e)
        {
            openFileDialog1.Filter = "XML (*.xml)|*.xml";
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                textBoxModelCollector.Text = openFileDialog1.FileName;
                LoadModelCollector();
            }
        }

        /// <summary>
        /// Reachable only when preview generation is off, because the box is disabled otherwise.
        /// The picked path is stored after StripContentFolderPath.
        /// </summary>
        private void textBoxPreviewPath_DoubleClick(object sender, EventArgs e)
        {
            openFileDialog1.Filter = "XNA Content File (*.xnb)|*.xnb";
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                textBoxPreviewPath.Text = 
                    ContentPathEditor.StripContentFolderPath(openFileDialog1.FileName);
            }
        }
        private Dictionary<string, VisibilityChangeTarget> visibilityTargets;


        /// <summary>
        /// Shared by menu items whose Tag names a group box. Tag is read through reflection, so any
        /// sender with a Tag property works. An unknown key or a missing Tag throws, and the
        /// failure is logged.
        /// </summary>
        private void ChangeTargetVisibility_Click(object sender, EventArgs e)
        {
            try
            {
                string name = sender.GetType().GetProperty("Tag").GetValue(sender, null).ToString();
                visibilityTargets[name].ChangeVisibility();
            }
            catch (Exception exc) { InsertException(exc,"Change Visibility"); }
        }
    
        /// <summary>
        /// Deploy button: the panel closes only after a successful deploy.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            if (Deploy())
            {
                groupBoxDeploy.Visible = false;
                MessageBox.Show("Don't forget to add level file and preview image to project.", "Level Deployed", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Hides the deploy panel and unbinds the collector grid.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            groupBoxDeploy.Visible = false;
            listPropertyGridCollector.DataSource = null;
        }

        /// <summary>
        /// Model collector loaded by LoadModelCollector and edited by Deploy and by the grid's add
        /// and remove handlers. It stays null until the first successful load.
        /// </summary>
        ModelCollector collector;
        /// <summary>
        /// The grid raises add requests with its data type. Only collector requests add a preset,
        /// and the new preset starts with an empty Textures list.
        /// </summary>
        private void listPropertyGrid1_AddRequest(Type type)
        {
            if (type == typeof(ModelCollector))
            {
                collector.Add(new ModelPreset() { Textures = new List<TextureItem>() });
            }
        }

        /// <summary>
        /// For collector-typed requests, removes each selected preset from the collector; other
        /// types are ignored.
        /// </summary>
        private void listPropertyGrid1_RemoveRequest(Type type, System.Collections.IEnumerable objs)
        {
            if (type == typeof(ModelCollector))
            {
                foreach (ModelPreset preset in objs)
                    collector.Remove(preset);
            }
        }

        /// <summary>
        /// After a successful deploy, builds the game project path one level above the collector's
        /// folder and writes it to the console: …/BrariTro/Configuration/ModelCollector.xml gives
        /// …/BrariTro/BrariTro.csproj.
        /// </summary>
        private void button3_Click(object sender, EventArgs e)
        {
            if (Deploy())
            {
                string proj = Path.Combine(Path.GetFullPath(Path.Combine(Path.GetDirectoryName(textBoxModelCollector.Text), "..")), "BrariTro.csproj");
                Console.WriteLine(proj);
            }
        }

        /// <summary>
        /// Copies the check state into the canvas's bounding-box flag and redraws.
        /// </summary>
        private void boundingBoxexToolStripMenuItem_CheckedChanged(object sender, EventArgs e)
        {
            levelBuilder.ShowPlatformBoundingBoxes = boundingBoxexToolStripMenuItem.Checked; 
            levelBuilder.Invalidate();
        }

        /// <summary>
        /// Runs every 500 ms while an error blink is active. Ticks with the even counts 0 to 8
        /// paint the indicator red and odd counts restore the status label color, which gives five
        /// red flashes. The tick that finds the count at 10 stops the timer and restores the color.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            if (errorTicks == 10)
            {
                timer1.Stop();
                errorTicks = 0;
                statusErrorIndicator.BackColor = statusLabelControl.BackColor;
                return;
            }

            if ((errorTicks++ % 2) == 0)
                statusErrorIndicator.BackColor = Color.Red;
            else
                statusErrorIndicator.BackColor = statusLabelControl.BackColor;
        }

        /// <summary>
        /// Asks to save only when a level is loaded. Yes runs the Save menu item, which may show
        /// its own dialog; Cancel keeps the window open; No closes without saving.
        /// </summary>
        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (levelBuilder.ActualLevel != null)
            {
                DialogResult result = MessageBox.Show("Save changes?", "Level changed", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                switch (result)
                {
                    case DialogResult.Yes: saveToolStripMenuItem.PerformClick(); break;
                    case DialogResult.Cancel: e.Cancel = true; break;
                }
            }
        }

        /// <summary>
        /// Generating a preview disables the path box; unchecking it lets the user pick an existing
        /// .xnb.
        /// </summary>
        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            textBoxPreviewPath.Enabled = !checkBoxGeneratePreview.Checked;
        }

        private void textBoxLevelName_TextChanged(object sender, EventArgs e)
        {
            if (checkBoxGeneratePreview.Checked)
            {
                // While generation is on the preview path is kept at levels/preview/<level name>.
                textBoxPreviewPath.Text = string.Format("levels/preview/{0}", textBoxLevelName.Text);
            }
        }

        /// <summary>
        /// Renders the canvas to a PNG at the chosen width and height (16–1600, in steps of 16) and
        /// antialias level (0–32), and hides the panel after a save.
        /// </summary>
        private void button5_Click(object sender, EventArgs e)
        {
            // The dialog is shared with level and menu saves, so their filter is put back.
            string filter = saveFileDialog1.Filter;
            saveFileDialog1.Filter = "PNG Image (*.png)|*.png";
            if (saveFileDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                using (var s = saveFileDialog1.OpenFile())
                {
                    levelBuilder.DrawToStreamAsPng(s, (int)numericImageWidth.Value, (int)numericImageHeight.Value, (int)numericAntialias.Value);
                }
                groupBoxSaveScreen.Visible = false;

            }
            saveFileDialog1.Filter = filter;
        }
        /// <summary>
        /// Edited in the camera panel's property grid; buttonCamera_Click passes its look-at and
        /// field-of-view settings to the game's InitializeMatrices.
        /// </summary>
        CameraAndPerspective cameraPerspective;

        private void buttonCamera_Click(object sender, EventArgs e)
        {
            try
            {
                levelBuilder.Game.InitializeMatrices(cameraPerspective.CameraConfig.CameraLookAt(), cameraPerspective.PerspectiveConfig.PerspectiveFiledOfView());
                levelBuilder.Invalidate();
            }
            catch (Exception exc) { InsertException(exc, "Camera"); }
        }

        /// <summary>
        /// The phone view undocks the canvas and fixes it at 800x480, placed right of the camera
        /// panel's width (300 after the constructor) at that panel's top. When unchecked, the
        /// canvas fills the form again.
        /// </summary>
        private void checkBoxWP7view_CheckedChanged(object sender, EventArgs e)
        {
            if(checkBoxWP7view.Checked)
            {
                levelBuilder.Dock = DockStyle.None;
                levelBuilder.Bounds = new Rectangle(
                    new Point(
                        groupBoxCamera.Width
                        , groupBoxCamera.Location.Y),
                    new Size(800, 480));
            }
            else levelBuilder.Dock = DockStyle.Fill;
            levelBuilder.Invalidate();
        }

        /// <summary>
        /// The combo holds the LBCDrawTarget values added in the constructor, so the selected item
        /// casts straight back. The context menu is closed after a choice.
        /// </summary>
        private void drawTypeMenuItem_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                levelBuilder.DrawTarget = (LBCDrawTarget)drawTargetMenuItem.SelectedItem;
                contextMenuStrip1.Hide();
            }
            catch (Exception exc) { InsertException(exc,"Draw Type changed"); }
        }

        /// <summary>
        /// Restores the default 16:9 camera, the same one preview rendering uses.
        /// </summary>
        private void buttonDefaultCamera_Click(object sender, EventArgs e)
        {
            levelBuilder.Game.InitializeMatrices(16f / 9f);
            levelBuilder.Invalidate();
        }

        /// <summary>
        /// Index 2 is WindowsPhone in the combo's list: choosing it turns on the phone-sized view,
        /// and any other choice turns it off.
        /// </summary>
        private void toolStripComboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            checkBoxWP7view.Checked = toolStripComboBoxOS.SelectedIndex == 2;
        }

        /// <summary>
        /// Starts in the Content folder under the working directory and stores the picked path
        /// after StripContentFolderPath.
        /// </summary>
        private void textBoxTempBackg_DoubleClick(object sender, EventArgs e)
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.Title = "Select content file";
                dialog.InitialDirectory = Path.GetFullPath("Content");
                dialog.Filter = "XNA Content (*.xnb)|*.xnb|All Files|*.*";
                if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    textBoxTempBackg.Text = ContentPathEditor.StripContentFolderPath(dialog.FileName);
                }
            }
        }

        /// <summary>
        /// With Display it checked, sets the background texture and its rectangle from the X, Y,
        /// width and height fields, where X and Y may be negative. Otherwise it clears the
        /// background by passing nulls.
        /// </summary>
        private void buttonSetBack_Click(object sender, EventArgs e)
        {
            try
            {
                if (checkBoxTempBackg.Checked)
                    levelBuilder.SetTempBackground(textBoxTempBackg.Text, new Microsoft.Xna.Framework.Rectangle((int)numericBackgX.Value, (int)numericBackgY.Value, (int)numericBackgWidth.Value, (int)numericBackgHeight.Value));
                else
                    levelBuilder.SetTempBackground(null, null);
            }
            catch (Exception exc) { InsertException(exc, "SetTempBackground, checked=" + checkBoxTempBackg.Checked); } 
        }

        /// <summary>
        /// Wired to the grid's RemoveRequest; removes each selected preset when the request is for
        /// the collector.
        /// </summary>
        private void listPropertyGrid1_RemoveRequest(Type type, System.Collections.IList toremove)
        {
            if (type == typeof(ModelCollector))
            {
                foreach (ModelPreset preset in toremove)
                    collector.Remove(preset);
            }
        }

        /// <summary>
        /// Reloads the canvas's content; failures are only logged.
        /// </summary>
        private void loadContentToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                levelBuilder.ReloadContent();
            }
            catch (Exception exc) { InsertException(exc, "Load Content"); }
        }

        /// <summary>
        /// Show followed by Activate brings the library window to the front, whether it was hidden
        /// or behind other windows.
        /// </summary>
        private void defaultsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                LibraryForm.Show();
                LibraryForm.Activate();
            }
            catch (Exception exc) { InsertException(exc, "show defaults"); }
        }

        private void levelConfigToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.PropertyForm.Show();
            this.PropertyForm.Activate();
        }
       
        /// <summary>
        /// Opens the serializer as a modal dialog and disposes it when it closes.
        /// </summary>
        private void xMLSerializerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                using (SerializerForm form = new SerializerForm())
                {
                    form.ShowDialog();
                }
            }
            catch (Exception exc)
            {
                InsertException(exc, "xml serializer");
            }
        }

        /// <summary>
        /// Close buttons hide a container: starting at the button's parent, the loop climbs until a
        /// control's Name equals the button's Tag. buttonCloseDeploy sits in panel1 with Tag
        /// groupBoxDeploy, so the climb goes one step past panel1. Buttons without a Tag hide their
        /// direct parent, and if no ancestor matches, nothing is hidden.
        /// </summary>
        private void HideParentControl_Click(object sender, EventArgs e)
        {
            Control my = sender as Control;
            Control parent = my.Parent;
            string name = my != null && my.Tag != null ? my.Tag.ToString() : string.Empty;
            while (name != string.Empty && parent != null)
            {
                if (parent.Name == name)
                    break;
                parent = parent.Parent;
            }
            if (parent != null) parent.Visible = false;
        }

        /// <summary>
        /// Reflection setter: the item's Tag is a property name on the canvas (for example
        /// ShowGrid), which receives the item's Checked value. A Tag that names no property makes
        /// GetProperty return null, and the failure is logged with that name.
        /// </summary>
        private void ShowInLevelBuilder_CheckedChanged(object sender, EventArgs e)
        {
            string field = string.Empty;
            try
            {
                ToolStripMenuItem item = sender as ToolStripMenuItem;
                if (item != null)
                {
                    field = item.Tag.ToString();
                    PropertyInfo property = levelBuilder.GetType().GetProperty(field);
                    property.SetValue(levelBuilder, item.Checked, null);
                }

                levelBuilder.Invalidate();
            }
            catch (Exception exc) { InsertException(exc, "Show in level builder: " + field ); }
        }

        /// <summary>
        /// Shows or hides the background set by Set Background without reloading it.
        /// </summary>
        private void checkBoxTempBackg_CheckedChanged(object sender, EventArgs e)
        {
            levelBuilder.ShowTempBackground = checkBoxTempBackg.Checked;
        }

        /// <summary>
        /// Each time the deploy panel becomes visible, the collector is reread from its path, which
        /// replaces the in-memory copy and the grid's data.
        /// </summary>
        private void groupBoxDeploy_VisibleChanged(object sender, EventArgs e)
        {
            if (groupBoxDeploy.Visible)
                LoadModelCollector();
        }

        /// <summary>
        /// Clicking Nothing first clears the insert state and parks the preview, and then Move mode
        /// is set.
        /// </summary>
        private void moveSelectionToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.nothingToolStripMenuItem.PerformClick();
            editMode = LBEditMode.Move;
        }

        /// <summary>
        /// Ends a drag: in Move mode it restores the cursor and clears the property form's
        /// highlight borders.
        /// </summary>
        private void levelBuilder_MouseUp(object sender, MouseEventArgs e)
        {
            if (editMode == LBEditMode.Move)
            {
                this.Cursor = Cursors.Default;
                this.PropertyForm.ResetHighlightBorders();
            }

            isMouseDown = false;
        }

        /// <summary>
        /// Loads only the first dropped file; any others are ignored.
        /// </summary>
        private void levelBuilder_DragDrop(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                string[] result = e.Data.GetData(DataFormats.FileDrop) as string[];
                if (result != null)
                {
                    LoadFile(result[0]);
                }
            }
        }

        /// <summary>
        /// Copy is offered only for file drops. Other data keeps the default effect, so no drop
        /// takes place.
        /// </summary>
        private void levelBuilder_DragEnter(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
                e.Effect = DragDropEffects.Copy;
        }

        /// <summary>
        /// Grows the form one pixel at a time until the docked canvas is at least 800x480, then
        /// hands the game instance to DropDownOptionsConverter.
        /// </summary>
        private void MainForm_Load(object sender, EventArgs e)
        {
            while (levelBuilder.Width < 800)
                this.Width += 1;
            while (levelBuilder.Height < 480)
                this.Height += 1;
            BrariTro.TextureMenu.Configuration.DropDownOptionsConverter.InjectData(levelBuilder.Game);
        }

        /// <summary>
        /// The menu-item insert entries are enabled only while a custom menu is the draw target.
        /// </summary>
        private void menuItemsToolStripMenuItem_DropDownOpening(object sender, EventArgs e)
        {
            foreach (ToolStripItem item in menuItemsToolStripMenuItem.DropDown.Items)
                item.Enabled = levelBuilder.DrawTarget == LBCDrawTarget.Menu;
        }

        /// <summary>
        /// The level insert entries are enabled only while a level is the draw target.
        /// </summary>
        private void levelToolStripMenuItem_DropDownOpening(object sender, EventArgs e)
        {
            foreach (ToolStripItem item in levelToolStripMenuItem.DropDown.Items)
                item.Enabled = levelBuilder.DrawTarget == LBCDrawTarget.Level;
        }

        /// <summary>
        /// Also created by the constructor; the menu handler rebuilds it only if it is null.
        /// </summary>
        WaypointForm waypointsForm;
        private void waypointEditorToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (waypointsForm == null)
                waypointsForm = new WaypointForm(levelBuilder);
            waypointsForm.Show();
            waypointsForm.Activate();
        }

        /// <summary>
        /// Preview mode has no branch in MouseDown or MouseMove, so clicks only record the pointer
        /// while the canvas draws the character preview.
        /// </summary>
        private void characterPreiewToolStripMenuItem_Click(object sender, EventArgs e)
        {
            editMode = LBEditMode.Preview;
            levelBuilder.Cursor = Cursors.Default;
            levelBuilder.ShowCharacterPreview = true;
        }
        #endregion

        /// <summary>
        /// Also disposes the property form, because it is a separate top-level window that
        /// components does not hold.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
            if (propertyForm != null) propertyForm.Dispose();
        }

        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// The editing canvas. Nearly every handler reads or drives it, and the Tags of the Show
        /// menu items must match its bool property names.
        /// </summary>
        private LevelBuilderControl levelBuilder;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem loadToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveToolStripMenuItem;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel statusLabelFilename;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.ToolStripMenuItem contentToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem insertToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem platformToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem nothingToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.ToolStripStatusLabel statusLabelControl;
        private System.Windows.Forms.ToolStripStatusLabel statusLabelGame;
        private System.Windows.Forms.ToolStripMenuItem reloadLevelToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem respawnPointToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem newLevelToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripMenuItem undoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem2;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem whattoInsertToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem enableRedrawToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem powerUpPointToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem backgroundItemToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem readConfigToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripMenuItem deployToolStripMenuItem;
        private System.Windows.Forms.GroupBox groupBoxDeploy;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox textBoxModelCollector;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox textBoxPreviewPath;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox textBoxLevelName;
        private System.Windows.Forms.Button buttonCloseDeploy;
        private System.Windows.Forms.GroupBox groupBox2;
        private ListPropertyGrid listPropertyGridCollector;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripMenuItem showGridToolStripMenuItem;
        private System.Windows.Forms.Button button3;
        private System.Windows.Forms.ToolStripMenuItem particleEffectToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem boundingBoxexToolStripMenuItem;
        private System.Windows.Forms.ToolStripStatusLabel statusErrorIndicator;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.ToolStripMenuItem pointsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem labelsToolStripMenuItem;
        private System.Windows.Forms.ToolStripProgressBar toolStripProgressBar1;
        private System.Windows.Forms.CheckBox checkBoxGeneratePreview;
        private System.Windows.Forms.GroupBox groupBoxSaveScreen;
        private System.Windows.Forms.Button button5;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.NumericUpDown numericImageHeight;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.NumericUpDown numericImageWidth;
        private System.Windows.Forms.Button button4;
        private System.Windows.Forms.ToolStripMenuItem saveScreenToolStripMenuItem;
        private System.Windows.Forms.ToolStripComboBox toolStripComboBoxOS;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemPreviewInsert;
        private System.Windows.Forms.GroupBox groupBoxCamera;
        private System.Windows.Forms.Button buttonCamera;
        private System.Windows.Forms.Button buttonCameraClose;
        private System.Windows.Forms.PropertyGrid propertyGridCamera;
        private System.Windows.Forms.ToolStripMenuItem viewToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem cameraConfigToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem defaultsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem levelConfigToolStripMenuItem;
        private System.Windows.Forms.CheckBox checkBoxWP7view;
        private System.Windows.Forms.ToolStripMenuItem showToolStripMenuItem;
        private System.Windows.Forms.ToolStripComboBox drawTargetMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
        private System.Windows.Forms.Button buttonCloseSaveScreen;
        private System.Windows.Forms.Button buttonDefaultCamera;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
        private System.Windows.Forms.GroupBox groupBoxBackground;
        private System.Windows.Forms.TextBox textBoxTempBackg;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.NumericUpDown numericBackgY;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.NumericUpDown numericBackgX;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.NumericUpDown numericBackgHeight;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.NumericUpDown numericBackgWidth;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator9;
        private System.Windows.Forms.ToolStripMenuItem tempBackgroundToolStripMenuItem;
        private System.Windows.Forms.Button buttonSetBack;
        private System.Windows.Forms.Button buttonCloseBackg;
        private System.Windows.Forms.CheckBox checkBoxTempBackg;
        private System.Windows.Forms.ToolStripMenuItem hUDToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem loadContentToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem menuItemsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem activemiToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem levelToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem xMLSerializerToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        private System.Windows.Forms.ToolStripMenuItem highlightBorderToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator10;
        private System.Windows.Forms.ToolStripMenuItem moveSelectionToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem inactivemiToolStripMenuItem;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.NumericUpDown numericAntialias;
        private System.Windows.Forms.ToolStripMenuItem waypointEditorToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem showwaypointsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem waypointsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem characterPreiewToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator11;

        /// <summary>
        /// Builds the controls and wires their events. Several Tag values carry meaning for the
        /// handlers: Show items name canvas properties, panel menu items and close buttons name
        /// group boxes, and the W and M tags on waypoint and menu entries turn off the model
        /// preview. timer1 ticks every 500 ms for the error blink.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.newLevelToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.loadToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.saveScreenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deployToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contentToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.readConfigToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.reloadLevelToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.loadContentToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.undoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.insertToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.nothingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.levelToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.platformToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.respawnPointToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.powerUpPointToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.backgroundItemToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.particleEffectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.waypointsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.activemiToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.inactivemiToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
            this.moveSelectionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.viewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.levelConfigToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.defaultsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            this.cameraConfigToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tempBackgroundToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.waypointEditorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.characterPreiewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator11 = new System.Windows.Forms.ToolStripSeparator();
            this.xMLSerializerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripComboBoxOS = new System.Windows.Forms.ToolStripComboBox();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.statusLabelFilename = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripProgressBar1 = new System.Windows.Forms.ToolStripProgressBar();
            this.statusErrorIndicator = new System.Windows.Forms.ToolStripStatusLabel();
            this.statusLabelControl = new System.Windows.Forms.ToolStripStatusLabel();
            this.statusLabelGame = new System.Windows.Forms.ToolStripStatusLabel();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.whattoInsertToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.enableRedrawToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.showToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.showGridToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.highlightBorderToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.boundingBoxexToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pointsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemPreviewInsert = new System.Windows.Forms.ToolStripMenuItem();
            this.labelsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.hUDToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.showwaypointsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.drawTargetMenuItem = new System.Windows.Forms.ToolStripComboBox();
            this.groupBoxDeploy = new System.Windows.Forms.GroupBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.listPropertyGridCollector = new ListPropertyGrid();
            this.panel1 = new System.Windows.Forms.Panel();
            this.checkBoxGeneratePreview = new System.Windows.Forms.CheckBox();
            this.button3 = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.buttonCloseDeploy = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.textBoxModelCollector = new System.Windows.Forms.TextBox();
            this.textBoxPreviewPath = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.textBoxLevelName = new System.Windows.Forms.TextBox();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.groupBoxSaveScreen = new System.Windows.Forms.GroupBox();
            this.label11 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.numericAntialias = new System.Windows.Forms.NumericUpDown();
            this.buttonCloseSaveScreen = new System.Windows.Forms.Button();
            this.button5 = new System.Windows.Forms.Button();
            this.label5 = new System.Windows.Forms.Label();
            this.numericImageHeight = new System.Windows.Forms.NumericUpDown();
            this.label4 = new System.Windows.Forms.Label();
            this.numericImageWidth = new System.Windows.Forms.NumericUpDown();
            this.button4 = new System.Windows.Forms.Button();
            this.groupBoxCamera = new System.Windows.Forms.GroupBox();
            this.buttonDefaultCamera = new System.Windows.Forms.Button();
            this.checkBoxWP7view = new System.Windows.Forms.CheckBox();
            this.buttonCamera = new System.Windows.Forms.Button();
            this.buttonCameraClose = new System.Windows.Forms.Button();
            this.propertyGridCamera = new System.Windows.Forms.PropertyGrid();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.groupBoxBackground = new System.Windows.Forms.GroupBox();
            this.checkBoxTempBackg = new System.Windows.Forms.CheckBox();
            this.buttonSetBack = new System.Windows.Forms.Button();
            this.buttonCloseBackg = new System.Windows.Forms.Button();
            this.label8 = new System.Windows.Forms.Label();
            this.numericBackgY = new System.Windows.Forms.NumericUpDown();
            this.label9 = new System.Windows.Forms.Label();
            this.numericBackgX = new System.Windows.Forms.NumericUpDown();
            this.label6 = new System.Windows.Forms.Label();
            this.numericBackgHeight = new System.Windows.Forms.NumericUpDown();
            this.label7 = new System.Windows.Forms.Label();
            this.numericBackgWidth = new System.Windows.Forms.NumericUpDown();
            this.textBoxTempBackg = new System.Windows.Forms.TextBox();
            this.levelBuilder = new LevelBuilderControl();
            this.menuStrip1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            this.groupBoxDeploy.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.groupBoxSaveScreen.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericAntialias)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericImageHeight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericImageWidth)).BeginInit();
            this.groupBoxCamera.SuspendLayout();
            this.groupBoxBackground.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericBackgY)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericBackgX)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericBackgHeight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericBackgWidth)).BeginInit();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem1,
            this.contentToolStripMenuItem,
            this.insertToolStripMenuItem,
            this.viewToolStripMenuItem,
            this.toolStripMenuItem2,
            this.toolStripComboBoxOS});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(801, 27);
            this.menuStrip1.TabIndex = 0;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.newLevelToolStripMenuItem,
            this.toolStripSeparator3,
            this.loadToolStripMenuItem,
            this.saveToolStripMenuItem,
            this.toolStripSeparator5,
            this.saveScreenToolStripMenuItem,
            this.deployToolStripMenuItem});
            this.toolStripMenuItem1.Image = global::BrariTro.LevelBuilder.Properties.Resources._1332518564_document;
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(53, 23);
            this.toolStripMenuItem1.Text = "File";
            // 
            // newLevelToolStripMenuItem
            // 
            this.newLevelToolStripMenuItem.Image = global::BrariTro.LevelBuilder.Properties.Resources.add_icon;
            this.newLevelToolStripMenuItem.Name = "newLevelToolStripMenuItem";
            this.newLevelToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.N)));
            this.newLevelToolStripMenuItem.Size = new System.Drawing.Size(208, 22);
            this.newLevelToolStripMenuItem.Text = "New";
            this.newLevelToolStripMenuItem.Click += new System.EventHandler(this.CreateNew_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(205, 6);
            // 
            // loadToolStripMenuItem
            // 
            this.loadToolStripMenuItem.Image = global::BrariTro.LevelBuilder.Properties.Resources._1332516718_Open;
            this.loadToolStripMenuItem.Name = "loadToolStripMenuItem";
            this.loadToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.O)));
            this.loadToolStripMenuItem.Size = new System.Drawing.Size(208, 22);
            this.loadToolStripMenuItem.Text = "Load";
            this.loadToolStripMenuItem.Click += new System.EventHandler(this.loadToolStripMenuItem_Click);
            // 
            // saveToolStripMenuItem
            // 
            this.saveToolStripMenuItem.Image = global::BrariTro.LevelBuilder.Properties.Resources._1332516747_Save;
            this.saveToolStripMenuItem.Name = "saveToolStripMenuItem";
            this.saveToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S)));
            this.saveToolStripMenuItem.Size = new System.Drawing.Size(208, 22);
            this.saveToolStripMenuItem.Text = "Save";
            this.saveToolStripMenuItem.Click += new System.EventHandler(this.saveToolStripMenuItem_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(205, 6);
            // 
            // saveScreenToolStripMenuItem
            // 
            this.saveScreenToolStripMenuItem.Name = "saveScreenToolStripMenuItem";
            this.saveScreenToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift) 
            | System.Windows.Forms.Keys.S)));
            this.saveScreenToolStripMenuItem.Size = new System.Drawing.Size(208, 22);
            this.saveScreenToolStripMenuItem.Tag = "groupBoxSaveScreen";
            this.saveScreenToolStripMenuItem.Text = "Save Screen";
            this.saveScreenToolStripMenuItem.Click += new System.EventHandler(this.ChangeTargetVisibility_Click);
            // 
            // deployToolStripMenuItem
            // 
            this.deployToolStripMenuItem.AutoToolTip = true;
            this.deployToolStripMenuItem.Image = global::BrariTro.LevelBuilder.Properties.Resources._1825848;
            this.deployToolStripMenuItem.Name = "deployToolStripMenuItem";
            this.deployToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift) 
            | System.Windows.Forms.Keys.D)));
            this.deployToolStripMenuItem.Size = new System.Drawing.Size(208, 22);
            this.deployToolStripMenuItem.Tag = "groupBoxDeploy";
            this.deployToolStripMenuItem.Text = "Deploy";
            this.deployToolStripMenuItem.ToolTipText = "Integrate Level to the Game";
            this.deployToolStripMenuItem.Click += new System.EventHandler(this.ChangeTargetVisibility_Click);
            // 
            // contentToolStripMenuItem
            // 
            this.contentToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.readConfigToolStripMenuItem,
            this.reloadLevelToolStripMenuItem,
            this.toolStripSeparator2,
            this.loadContentToolStripMenuItem,
            this.toolStripSeparator4,
            this.undoToolStripMenuItem});
            this.contentToolStripMenuItem.Image = global::BrariTro.LevelBuilder.Properties.Resources._1332518513_content_tree;
            this.contentToolStripMenuItem.Name = "contentToolStripMenuItem";
            this.contentToolStripMenuItem.Size = new System.Drawing.Size(78, 23);
            this.contentToolStripMenuItem.Text = "Content";
            // 
            // readConfigToolStripMenuItem
            // 
            this.readConfigToolStripMenuItem.Name = "readConfigToolStripMenuItem";
            this.readConfigToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.R)));
            this.readConfigToolStripMenuItem.Size = new System.Drawing.Size(218, 22);
            this.readConfigToolStripMenuItem.Text = "Read Config";
            this.readConfigToolStripMenuItem.Click += new System.EventHandler(this.reloadPlatformsToolStripMenuItem_Click);
            // 
            // reloadLevelToolStripMenuItem
            // 
            this.reloadLevelToolStripMenuItem.Image = global::BrariTro.LevelBuilder.Properties.Resources.i_reload;
            this.reloadLevelToolStripMenuItem.Name = "reloadLevelToolStripMenuItem";
            this.reloadLevelToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.L)));
            this.reloadLevelToolStripMenuItem.Size = new System.Drawing.Size(218, 22);
            this.reloadLevelToolStripMenuItem.Text = "Reload Level";
            this.reloadLevelToolStripMenuItem.Click += new System.EventHandler(this.reloadLevelToolStripMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(215, 6);
            // 
            // loadContentToolStripMenuItem
            // 
            this.loadContentToolStripMenuItem.Image = global::BrariTro.LevelBuilder.Properties.Resources._1330460096_refresh;
            this.loadContentToolStripMenuItem.Name = "loadContentToolStripMenuItem";
            this.loadContentToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift) 
            | System.Windows.Forms.Keys.L)));
            this.loadContentToolStripMenuItem.Size = new System.Drawing.Size(218, 22);
            this.loadContentToolStripMenuItem.Text = "Load Content";
            this.loadContentToolStripMenuItem.Click += new System.EventHandler(this.loadContentToolStripMenuItem_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(215, 6);
            // 
            // undoToolStripMenuItem
            // 
            this.undoToolStripMenuItem.Image = global::BrariTro.LevelBuilder.Properties.Resources._1330459856_arrow_return_180_left;
            this.undoToolStripMenuItem.Name = "undoToolStripMenuItem";
            this.undoToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Z)));
            this.undoToolStripMenuItem.Size = new System.Drawing.Size(218, 22);
            this.undoToolStripMenuItem.Text = "Undo";
            this.undoToolStripMenuItem.Click += new System.EventHandler(this.undoToolStripMenuItem_Click);
            // 
            // insertToolStripMenuItem
            // 
            this.insertToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.nothingToolStripMenuItem,
            this.toolStripSeparator1,
            this.levelToolStripMenuItem,
            this.waypointsToolStripMenuItem,
            this.menuItemsToolStripMenuItem,
            this.toolStripSeparator10,
            this.moveSelectionToolStripMenuItem});
            this.insertToolStripMenuItem.Image = global::BrariTro.LevelBuilder.Properties.Resources._1332518459_page_white_edit;
            this.insertToolStripMenuItem.Name = "insertToolStripMenuItem";
            this.insertToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.I)));
            this.insertToolStripMenuItem.Size = new System.Drawing.Size(55, 23);
            this.insertToolStripMenuItem.Text = "Edit";
            // 
            // nothingToolStripMenuItem
            // 
            this.nothingToolStripMenuItem.Image = global::BrariTro.LevelBuilder.Properties.Resources._1330459672_stop;
            this.nothingToolStripMenuItem.Name = "nothingToolStripMenuItem";
            this.nothingToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.N)));
            this.nothingToolStripMenuItem.Size = new System.Drawing.Size(200, 22);
            this.nothingToolStripMenuItem.Text = "Nothing";
            this.nothingToolStripMenuItem.Click += new System.EventHandler(this.nothingToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(197, 6);
            // 
            // levelToolStripMenuItem
            // 
            this.levelToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.platformToolStripMenuItem,
            this.respawnPointToolStripMenuItem,
            this.powerUpPointToolStripMenuItem,
            this.backgroundItemToolStripMenuItem,
            this.particleEffectToolStripMenuItem});
            this.levelToolStripMenuItem.Name = "levelToolStripMenuItem";
            this.levelToolStripMenuItem.Size = new System.Drawing.Size(200, 22);
            this.levelToolStripMenuItem.Text = "Level";
            this.levelToolStripMenuItem.DropDownOpening += new System.EventHandler(this.levelToolStripMenuItem_DropDownOpening);
            // 
            // platformToolStripMenuItem
            // 
            this.platformToolStripMenuItem.Name = "platformToolStripMenuItem";
            this.platformToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.P)));
            this.platformToolStripMenuItem.Size = new System.Drawing.Size(202, 22);
            this.platformToolStripMenuItem.Text = "Platform";
            this.platformToolStripMenuItem.Click += new System.EventHandler(this.inserToolStripMenuItem_Click);
            // 
            // respawnPointToolStripMenuItem
            // 
            this.respawnPointToolStripMenuItem.Name = "respawnPointToolStripMenuItem";
            this.respawnPointToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.R)));
            this.respawnPointToolStripMenuItem.Size = new System.Drawing.Size(202, 22);
            this.respawnPointToolStripMenuItem.Text = "Respawn Point";
            this.respawnPointToolStripMenuItem.Click += new System.EventHandler(this.inserToolStripMenuItem_Click);
            // 
            // powerUpPointToolStripMenuItem
            // 
            this.powerUpPointToolStripMenuItem.Name = "powerUpPointToolStripMenuItem";
            this.powerUpPointToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.U)));
            this.powerUpPointToolStripMenuItem.Size = new System.Drawing.Size(202, 22);
            this.powerUpPointToolStripMenuItem.Text = "PowerUp";
            this.powerUpPointToolStripMenuItem.Click += new System.EventHandler(this.inserToolStripMenuItem_Click);
            // 
            // backgroundItemToolStripMenuItem
            // 
            this.backgroundItemToolStripMenuItem.Name = "backgroundItemToolStripMenuItem";
            this.backgroundItemToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.B)));
            this.backgroundItemToolStripMenuItem.Size = new System.Drawing.Size(202, 22);
            this.backgroundItemToolStripMenuItem.Text = "Background Item";
            this.backgroundItemToolStripMenuItem.Click += new System.EventHandler(this.inserToolStripMenuItem_Click);
            // 
            // particleEffectToolStripMenuItem
            // 
            this.particleEffectToolStripMenuItem.Name = "particleEffectToolStripMenuItem";
            this.particleEffectToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.E)));
            this.particleEffectToolStripMenuItem.Size = new System.Drawing.Size(202, 22);
            this.particleEffectToolStripMenuItem.Text = "Particle Effect";
            this.particleEffectToolStripMenuItem.Click += new System.EventHandler(this.inserToolStripMenuItem_Click);
            // 
            // waypointsToolStripMenuItem
            // 
            this.waypointsToolStripMenuItem.Image = global::BrariTro.LevelBuilder.Properties.Resources._1332516275_Line_Chart;
            this.waypointsToolStripMenuItem.Name = "waypointsToolStripMenuItem";
            this.waypointsToolStripMenuItem.Size = new System.Drawing.Size(200, 22);
            this.waypointsToolStripMenuItem.Tag = "W";
            this.waypointsToolStripMenuItem.Text = "Waypoints";
            this.waypointsToolStripMenuItem.Click += new System.EventHandler(this.inserToolStripMenuItem_Click);
            // 
            // menuItemsToolStripMenuItem
            // 
            this.menuItemsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.activemiToolStripMenuItem,
            this.inactivemiToolStripMenuItem});
            this.menuItemsToolStripMenuItem.Image = global::BrariTro.LevelBuilder.Properties.Resources._1330460496_Menu_Item;
            this.menuItemsToolStripMenuItem.Name = "menuItemsToolStripMenuItem";
            this.menuItemsToolStripMenuItem.Size = new System.Drawing.Size(200, 22);
            this.menuItemsToolStripMenuItem.Tag = "M";
            this.menuItemsToolStripMenuItem.Text = "Menu Items";
            this.menuItemsToolStripMenuItem.DropDownOpening += new System.EventHandler(this.menuItemsToolStripMenuItem_DropDownOpening);
            // 
            // activemiToolStripMenuItem
            // 
            this.activemiToolStripMenuItem.Name = "activemiToolStripMenuItem";
            this.activemiToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.A)));
            this.activemiToolStripMenuItem.Size = new System.Drawing.Size(148, 22);
            this.activemiToolStripMenuItem.Tag = "M";
            this.activemiToolStripMenuItem.Text = "Active";
            this.activemiToolStripMenuItem.Click += new System.EventHandler(this.inserToolStripMenuItem_Click);
            // 
            // inactivemiToolStripMenuItem
            // 
            this.inactivemiToolStripMenuItem.Name = "inactivemiToolStripMenuItem";
            this.inactivemiToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.I)));
            this.inactivemiToolStripMenuItem.Size = new System.Drawing.Size(148, 22);
            this.inactivemiToolStripMenuItem.Tag = "M";
            this.inactivemiToolStripMenuItem.Text = "Inactive";
            this.inactivemiToolStripMenuItem.Click += new System.EventHandler(this.inserToolStripMenuItem_Click);
            // 
            // toolStripSeparator10
            // 
            this.toolStripSeparator10.Name = "toolStripSeparator10";
            this.toolStripSeparator10.Size = new System.Drawing.Size(197, 6);
            // 
            // moveSelectionToolStripMenuItem
            // 
            this.moveSelectionToolStripMenuItem.Image = global::BrariTro.LevelBuilder.Properties.Resources._1330459598_transform_move;
            this.moveSelectionToolStripMenuItem.Name = "moveSelectionToolStripMenuItem";
            this.moveSelectionToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.M)));
            this.moveSelectionToolStripMenuItem.Size = new System.Drawing.Size(200, 22);
            this.moveSelectionToolStripMenuItem.Text = "Move Selection";
            this.moveSelectionToolStripMenuItem.Click += new System.EventHandler(this.moveSelectionToolStripMenuItem_Click);
            // 
            // viewToolStripMenuItem
            // 
            this.viewToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.levelConfigToolStripMenuItem,
            this.defaultsToolStripMenuItem,
            this.toolStripSeparator9,
            this.cameraConfigToolStripMenuItem,
            this.tempBackgroundToolStripMenuItem,
            this.waypointEditorToolStripMenuItem,
            this.toolStripSeparator7,
            this.characterPreiewToolStripMenuItem,
            this.toolStripSeparator11,
            this.xMLSerializerToolStripMenuItem});
            this.viewToolStripMenuItem.Image = global::BrariTro.LevelBuilder.Properties.Resources._1332518409_view_text;
            this.viewToolStripMenuItem.Name = "viewToolStripMenuItem";
            this.viewToolStripMenuItem.Size = new System.Drawing.Size(60, 23);
            this.viewToolStripMenuItem.Text = "View";
            // 
            // levelConfigToolStripMenuItem
            // 
            this.levelConfigToolStripMenuItem.Image = global::BrariTro.LevelBuilder.Properties.Resources._1330459763_config;
            this.levelConfigToolStripMenuItem.Name = "levelConfigToolStripMenuItem";
            this.levelConfigToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F2;
            this.levelConfigToolStripMenuItem.Size = new System.Drawing.Size(191, 22);
            this.levelConfigToolStripMenuItem.Text = "Config";
            this.levelConfigToolStripMenuItem.Click += new System.EventHandler(this.levelConfigToolStripMenuItem_Click);
            // 
            // defaultsToolStripMenuItem
            // 
            this.defaultsToolStripMenuItem.Image = global::BrariTro.LevelBuilder.Properties.Resources._1330460337_library;
            this.defaultsToolStripMenuItem.Name = "defaultsToolStripMenuItem";
            this.defaultsToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F3;
            this.defaultsToolStripMenuItem.Size = new System.Drawing.Size(191, 22);
            this.defaultsToolStripMenuItem.Text = "Library";
            this.defaultsToolStripMenuItem.Click += new System.EventHandler(this.defaultsToolStripMenuItem_Click);
            // 
            // toolStripSeparator9
            // 
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            this.toolStripSeparator9.Size = new System.Drawing.Size(188, 6);
            // 
            // cameraConfigToolStripMenuItem
            // 
            this.cameraConfigToolStripMenuItem.Image = global::BrariTro.LevelBuilder.Properties.Resources._1328651947_film_camera_35mm;
            this.cameraConfigToolStripMenuItem.Name = "cameraConfigToolStripMenuItem";
            this.cameraConfigToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F4;
            this.cameraConfigToolStripMenuItem.Size = new System.Drawing.Size(191, 22);
            this.cameraConfigToolStripMenuItem.Tag = "groupBoxCamera";
            this.cameraConfigToolStripMenuItem.Text = "Camera Config";
            this.cameraConfigToolStripMenuItem.Click += new System.EventHandler(this.ChangeTargetVisibility_Click);
            // 
            // tempBackgroundToolStripMenuItem
            // 
            this.tempBackgroundToolStripMenuItem.Name = "tempBackgroundToolStripMenuItem";
            this.tempBackgroundToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F5;
            this.tempBackgroundToolStripMenuItem.Size = new System.Drawing.Size(191, 22);
            this.tempBackgroundToolStripMenuItem.Tag = "groupBoxBackground";
            this.tempBackgroundToolStripMenuItem.Text = "Temp background";
            this.tempBackgroundToolStripMenuItem.Click += new System.EventHandler(this.ChangeTargetVisibility_Click);
            // 
            // waypointEditorToolStripMenuItem
            // 
            this.waypointEditorToolStripMenuItem.Image = global::BrariTro.LevelBuilder.Properties.Resources._1332516275_Line_Chart;
            this.waypointEditorToolStripMenuItem.Name = "waypointEditorToolStripMenuItem";
            this.waypointEditorToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F6;
            this.waypointEditorToolStripMenuItem.Size = new System.Drawing.Size(191, 22);
            this.waypointEditorToolStripMenuItem.Text = "Waypoint Editor";
            this.waypointEditorToolStripMenuItem.Click += new System.EventHandler(this.waypointEditorToolStripMenuItem_Click);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.toolStripSeparator7.Size = new System.Drawing.Size(188, 6);
            // 
            // characterPreiewToolStripMenuItem
            // 
            this.characterPreiewToolStripMenuItem.Name = "characterPreiewToolStripMenuItem";
            this.characterPreiewToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F8;
            this.characterPreiewToolStripMenuItem.Size = new System.Drawing.Size(191, 22);
            this.characterPreiewToolStripMenuItem.Text = "Character Preiew";
            this.characterPreiewToolStripMenuItem.Click += new System.EventHandler(this.characterPreiewToolStripMenuItem_Click);
            // 
            // toolStripSeparator11
            // 
            this.toolStripSeparator11.Name = "toolStripSeparator11";
            this.toolStripSeparator11.Size = new System.Drawing.Size(188, 6);
            // 
            // xMLSerializerToolStripMenuItem
            // 
            this.xMLSerializerToolStripMenuItem.Image = global::BrariTro.LevelBuilder.Properties.Resources._1332517425_text_xml;
            this.xMLSerializerToolStripMenuItem.Name = "xMLSerializerToolStripMenuItem";
            this.xMLSerializerToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F7;
            this.xMLSerializerToolStripMenuItem.Size = new System.Drawing.Size(191, 22);
            this.xMLSerializerToolStripMenuItem.Text = "XML Serializer";
            this.xMLSerializerToolStripMenuItem.Click += new System.EventHandler(this.xMLSerializerToolStripMenuItem_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Image = global::BrariTro.LevelBuilder.Properties.Resources._1332518337_Help;
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.ShortcutKeys = System.Windows.Forms.Keys.F1;
            this.toolStripMenuItem2.Size = new System.Drawing.Size(60, 23);
            this.toolStripMenuItem2.Text = "Help";
            this.toolStripMenuItem2.Click += new System.EventHandler(this.toolStripMenuItem2_Click);
            // 
            // toolStripComboBoxOS
            // 
            this.toolStripComboBoxOS.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripComboBoxOS.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.toolStripComboBoxOS.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.toolStripComboBoxOS.Items.AddRange(new object[] {
            "Windows",
            "Xbox360",
            "WindowsPhone"});
            this.toolStripComboBoxOS.Name = "toolStripComboBoxOS";
            this.toolStripComboBoxOS.Size = new System.Drawing.Size(121, 23);
            this.toolStripComboBoxOS.SelectedIndexChanged += new System.EventHandler(this.toolStripComboBox1_SelectedIndexChanged);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.statusLabelFilename,
            this.toolStripProgressBar1,
            this.statusErrorIndicator,
            this.statusLabelControl,
            this.statusLabelGame});
            this.statusStrip1.Location = new System.Drawing.Point(0, 507);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(801, 24);
            this.statusStrip1.TabIndex = 0;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // statusLabelFilename
            // 
            this.statusLabelFilename.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            this.statusLabelFilename.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenOuter;
            this.statusLabelFilename.Name = "statusLabelFilename";
            this.statusLabelFilename.Size = new System.Drawing.Size(504, 19);
            this.statusLabelFilename.Spring = true;
            this.statusLabelFilename.Text = "No Input File";
            this.statusLabelFilename.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // toolStripProgressBar1
            // 
            this.toolStripProgressBar1.Name = "toolStripProgressBar1";
            this.toolStripProgressBar1.Size = new System.Drawing.Size(100, 18);
            // 
            // statusErrorIndicator
            // 
            this.statusErrorIndicator.AutoSize = false;
            this.statusErrorIndicator.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            this.statusErrorIndicator.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenOuter;
            this.statusErrorIndicator.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.statusErrorIndicator.Name = "statusErrorIndicator";
            this.statusErrorIndicator.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.statusErrorIndicator.Size = new System.Drawing.Size(20, 19);
            this.statusErrorIndicator.ToolTipText = "Error indicator";
            // 
            // statusLabelControl
            // 
            this.statusLabelControl.AutoSize = false;
            this.statusLabelControl.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            this.statusLabelControl.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenOuter;
            this.statusLabelControl.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.statusLabelControl.Name = "statusLabelControl";
            this.statusLabelControl.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.statusLabelControl.Size = new System.Drawing.Size(80, 19);
            this.statusLabelControl.Text = "[0 ; 0]";
            this.statusLabelControl.ToolTipText = "Position in control";
            // 
            // statusLabelGame
            // 
            this.statusLabelGame.AutoSize = false;
            this.statusLabelGame.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            this.statusLabelGame.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenOuter;
            this.statusLabelGame.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.statusLabelGame.Name = "statusLabelGame";
            this.statusLabelGame.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.statusLabelGame.Size = new System.Drawing.Size(80, 19);
            this.statusLabelGame.Text = "[0 ; 0]";
            this.statusLabelGame.ToolTipText = "Position in Game";
            // 
            // saveFileDialog1
            // 
            this.saveFileDialog1.DefaultExt = "xml";
            this.saveFileDialog1.Filter = "XML Config |*.xml|All Files|*.*";
            this.saveFileDialog1.RestoreDirectory = true;
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.DefaultExt = "xml";
            this.openFileDialog1.Filter = "XML Config |*.xml|All Files|*.*";
            this.openFileDialog1.RestoreDirectory = true;
            this.openFileDialog1.ShowReadOnly = true;
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.whattoInsertToolStripMenuItem,
            this.enableRedrawToolStripMenuItem,
            this.toolStripSeparator6,
            this.showToolStripMenuItem,
            this.toolStripSeparator8,
            this.drawTargetMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(181, 109);
            // 
            // whattoInsertToolStripMenuItem
            // 
            this.whattoInsertToolStripMenuItem.Name = "whattoInsertToolStripMenuItem";
            this.whattoInsertToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.whattoInsertToolStripMenuItem.Text = "Redraw Now";
            this.whattoInsertToolStripMenuItem.Click += new System.EventHandler(this.redrawNowToolStripMenuItem_Click);
            // 
            // enableRedrawToolStripMenuItem
            // 
            this.enableRedrawToolStripMenuItem.CheckOnClick = true;
            this.enableRedrawToolStripMenuItem.Name = "enableRedrawToolStripMenuItem";
            this.enableRedrawToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.enableRedrawToolStripMenuItem.Text = "AutoRedraw";
            this.enableRedrawToolStripMenuItem.CheckedChanged += new System.EventHandler(this.enableRedrawToolStripMenuItem_CheckedChanged);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(177, 6);
            // 
            // showToolStripMenuItem
            // 
            this.showToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.showGridToolStripMenuItem,
            this.highlightBorderToolStripMenuItem,
            this.boundingBoxexToolStripMenuItem,
            this.pointsToolStripMenuItem,
            this.toolStripMenuItemPreviewInsert,
            this.labelsToolStripMenuItem,
            this.hUDToolStripMenuItem,
            this.showwaypointsToolStripMenuItem});
            this.showToolStripMenuItem.Name = "showToolStripMenuItem";
            this.showToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.showToolStripMenuItem.Text = "Show";
            // 
            // showGridToolStripMenuItem
            // 
            this.showGridToolStripMenuItem.CheckOnClick = true;
            this.showGridToolStripMenuItem.Name = "showGridToolStripMenuItem";
            this.showGridToolStripMenuItem.Size = new System.Drawing.Size(162, 22);
            this.showGridToolStripMenuItem.Tag = "ShowGrid";
            this.showGridToolStripMenuItem.Text = "Grid";
            // 
            // highlightBorderToolStripMenuItem
            // 
            this.highlightBorderToolStripMenuItem.Name = "highlightBorderToolStripMenuItem";
            this.highlightBorderToolStripMenuItem.Size = new System.Drawing.Size(162, 22);
            this.highlightBorderToolStripMenuItem.Tag = "ShowHighlightBorder";
            this.highlightBorderToolStripMenuItem.Text = "Highlight Border";
            // 
            // boundingBoxexToolStripMenuItem
            // 
            this.boundingBoxexToolStripMenuItem.CheckOnClick = true;
            this.boundingBoxexToolStripMenuItem.Name = "boundingBoxexToolStripMenuItem";
            this.boundingBoxexToolStripMenuItem.Size = new System.Drawing.Size(162, 22);
            this.boundingBoxexToolStripMenuItem.Tag = "ShowPlatformBoundingBoxes";
            this.boundingBoxexToolStripMenuItem.Text = "Bounding Boxex";
            // 
            // pointsToolStripMenuItem
            // 
            this.pointsToolStripMenuItem.CheckOnClick = true;
            this.pointsToolStripMenuItem.Name = "pointsToolStripMenuItem";
            this.pointsToolStripMenuItem.Size = new System.Drawing.Size(162, 22);
            this.pointsToolStripMenuItem.Tag = "ShowPoints";
            this.pointsToolStripMenuItem.Text = "Help Points";
            // 
            // toolStripMenuItemPreviewInsert
            // 
            this.toolStripMenuItemPreviewInsert.CheckOnClick = true;
            this.toolStripMenuItemPreviewInsert.Name = "toolStripMenuItemPreviewInsert";
            this.toolStripMenuItemPreviewInsert.Size = new System.Drawing.Size(162, 22);
            this.toolStripMenuItemPreviewInsert.Tag = "ShowInsertPreview";
            this.toolStripMenuItemPreviewInsert.Text = "Insert Preview";
            // 
            // labelsToolStripMenuItem
            // 
            this.labelsToolStripMenuItem.CheckOnClick = true;
            this.labelsToolStripMenuItem.Name = "labelsToolStripMenuItem";
            this.labelsToolStripMenuItem.Size = new System.Drawing.Size(162, 22);
            this.labelsToolStripMenuItem.Tag = "ShowLabels";
            this.labelsToolStripMenuItem.Text = "Labels";
            // 
            // hUDToolStripMenuItem
            // 
            this.hUDToolStripMenuItem.CheckOnClick = true;
            this.hUDToolStripMenuItem.Name = "hUDToolStripMenuItem";
            this.hUDToolStripMenuItem.Size = new System.Drawing.Size(162, 22);
            this.hUDToolStripMenuItem.Tag = "ShowHUD";
            this.hUDToolStripMenuItem.Text = "HUD";
            // 
            // showwaypointsToolStripMenuItem
            // 
            this.showwaypointsToolStripMenuItem.Name = "showwaypointsToolStripMenuItem";
            this.showwaypointsToolStripMenuItem.Size = new System.Drawing.Size(162, 22);
            this.showwaypointsToolStripMenuItem.Tag = "ShowWaypoints";
            this.showwaypointsToolStripMenuItem.Text = "Waypoints";
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            this.toolStripSeparator8.Size = new System.Drawing.Size(177, 6);
            // 
            // drawTargetMenuItem
            // 
            this.drawTargetMenuItem.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.drawTargetMenuItem.DropDownWidth = 120;
            this.drawTargetMenuItem.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.drawTargetMenuItem.Name = "drawTargetMenuItem";
            this.drawTargetMenuItem.Size = new System.Drawing.Size(120, 23);
            this.drawTargetMenuItem.SelectedIndexChanged += new System.EventHandler(this.drawTypeMenuItem_SelectedIndexChanged);
            // 
            // groupBoxDeploy
            // 
            this.groupBoxDeploy.Controls.Add(this.groupBox2);
            this.groupBoxDeploy.Controls.Add(this.panel1);
            this.groupBoxDeploy.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBoxDeploy.Location = new System.Drawing.Point(123, 27);
            this.groupBoxDeploy.Name = "groupBoxDeploy";
            this.groupBoxDeploy.Size = new System.Drawing.Size(678, 60);
            this.groupBoxDeploy.TabIndex = 1;
            this.groupBoxDeploy.TabStop = false;
            this.groupBoxDeploy.Text = "Deploy - Integrate Level to the Game";
            this.groupBoxDeploy.Visible = false;
            this.groupBoxDeploy.VisibleChanged += new System.EventHandler(this.groupBoxDeploy_VisibleChanged);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.listPropertyGridCollector);
            this.groupBox2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox2.Location = new System.Drawing.Point(408, 21);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(267, 36);
            this.groupBox2.TabIndex = 9;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Model Collector";
            // 
            // listPropertyGridCollector
            // 
            this.listPropertyGridCollector.DataSource = null;
            this.listPropertyGridCollector.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listPropertyGridCollector.Location = new System.Drawing.Point(3, 21);
            this.listPropertyGridCollector.Name = "listPropertyGridCollector";
            this.listPropertyGridCollector.Size = new System.Drawing.Size(261, 12);
            this.listPropertyGridCollector.TabIndex = 8;
            this.listPropertyGridCollector.ToolbarVisible = true;
            this.listPropertyGridCollector.AddRequest += new System.Action<System.Type>(this.listPropertyGrid1_AddRequest);
            this.listPropertyGridCollector.RemoveRequest += new System.Action<System.Type, System.Collections.IList>(this.listPropertyGrid1_RemoveRequest);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.checkBoxGeneratePreview);
            this.panel1.Controls.Add(this.button3);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.buttonCloseDeploy);
            this.panel1.Controls.Add(this.button1);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.textBoxModelCollector);
            this.panel1.Controls.Add(this.textBoxPreviewPath);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.textBoxLevelName);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel1.Location = new System.Drawing.Point(3, 21);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(405, 36);
            this.panel1.TabIndex = 10;
            // 
            // checkBoxGeneratePreview
            // 
            this.checkBoxGeneratePreview.AutoSize = true;
            this.checkBoxGeneratePreview.Checked = true;
            this.checkBoxGeneratePreview.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxGeneratePreview.Location = new System.Drawing.Point(270, 97);
            this.checkBoxGeneratePreview.Name = "checkBoxGeneratePreview";
            this.checkBoxGeneratePreview.Size = new System.Drawing.Size(128, 21);
            this.checkBoxGeneratePreview.TabIndex = 9;
            this.checkBoxGeneratePreview.Text = "&Generate Preview";
            this.checkBoxGeneratePreview.UseVisualStyleBackColor = true;
            this.checkBoxGeneratePreview.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
            // 
            // button3
            // 
            this.button3.Location = new System.Drawing.Point(156, 224);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(110, 35);
            this.button3.TabIndex = 8;
            this.button3.Text = "Deploy && Run";
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new System.EventHandler(this.button3_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(8, 17);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(76, 17);
            this.label2.TabIndex = 4;
            this.label2.Text = "Level Name";
            // 
            // buttonCloseDeploy
            // 
            this.buttonCloseDeploy.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Red;
            this.buttonCloseDeploy.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.buttonCloseDeploy.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonCloseDeploy.Location = new System.Drawing.Point(351, 232);
            this.buttonCloseDeploy.Name = "buttonCloseDeploy";
            this.buttonCloseDeploy.Size = new System.Drawing.Size(33, 27);
            this.buttonCloseDeploy.TabIndex = 7;
            this.buttonCloseDeploy.Tag = "groupBoxDeploy";
            this.buttonCloseDeploy.Text = "X";
            this.buttonCloseDeploy.UseVisualStyleBackColor = true;
            this.buttonCloseDeploy.Click += new System.EventHandler(this.HideParentControl_Click);
            // 
            // button1
            // 
            this.button1.Image = global::BrariTro.LevelBuilder.Properties.Resources._1825848;
            this.button1.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.button1.Location = new System.Drawing.Point(20, 224);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(95, 35);
            this.button1.TabIndex = 0;
            this.button1.Text = "&Deploy";
            this.button1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(8, 77);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(81, 17);
            this.label3.TabIndex = 6;
            this.label3.Text = "Preview Path";
            // 
            // textBoxModelCollector
            // 
            this.textBoxModelCollector.Font = new System.Drawing.Font("Consolas", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxModelCollector.Location = new System.Drawing.Point(11, 165);
            this.textBoxModelCollector.Name = "textBoxModelCollector";
            this.textBoxModelCollector.Size = new System.Drawing.Size(373, 23);
            this.textBoxModelCollector.TabIndex = 1;
            this.textBoxModelCollector.DoubleClick += new System.EventHandler(this.textBox1_DoubleClick);
            // 
            // textBoxPreviewPath
            // 
            this.textBoxPreviewPath.Enabled = false;
            this.textBoxPreviewPath.Font = new System.Drawing.Font("Consolas", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxPreviewPath.Location = new System.Drawing.Point(11, 97);
            this.textBoxPreviewPath.Name = "textBoxPreviewPath";
            this.textBoxPreviewPath.Size = new System.Drawing.Size(253, 23);
            this.textBoxPreviewPath.TabIndex = 5;
            this.textBoxPreviewPath.Text = "levels/preview/newlevel";
            this.textBoxPreviewPath.DoubleClick += new System.EventHandler(this.textBoxPreviewPath_DoubleClick);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(8, 145);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(131, 17);
            this.label1.TabIndex = 2;
            this.label1.Text = "Model Collector Path";
            // 
            // textBoxLevelName
            // 
            this.textBoxLevelName.Font = new System.Drawing.Font("Consolas", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxLevelName.Location = new System.Drawing.Point(11, 37);
            this.textBoxLevelName.Name = "textBoxLevelName";
            this.textBoxLevelName.Size = new System.Drawing.Size(373, 23);
            this.textBoxLevelName.TabIndex = 3;
            this.textBoxLevelName.Text = "NewLevel";
            this.textBoxLevelName.TextChanged += new System.EventHandler(this.textBoxLevelName_TextChanged);
            // 
            // timer1
            // 
            this.timer1.Interval = 500;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // groupBoxSaveScreen
            // 
            this.groupBoxSaveScreen.Controls.Add(this.label11);
            this.groupBoxSaveScreen.Controls.Add(this.label10);
            this.groupBoxSaveScreen.Controls.Add(this.numericAntialias);
            this.groupBoxSaveScreen.Controls.Add(this.buttonCloseSaveScreen);
            this.groupBoxSaveScreen.Controls.Add(this.button5);
            this.groupBoxSaveScreen.Controls.Add(this.label5);
            this.groupBoxSaveScreen.Controls.Add(this.numericImageHeight);
            this.groupBoxSaveScreen.Controls.Add(this.label4);
            this.groupBoxSaveScreen.Controls.Add(this.numericImageWidth);
            this.groupBoxSaveScreen.Controls.Add(this.button4);
            this.groupBoxSaveScreen.Dock = System.Windows.Forms.DockStyle.Right;
            this.groupBoxSaveScreen.Location = new System.Drawing.Point(670, 87);
            this.groupBoxSaveScreen.Name = "groupBoxSaveScreen";
            this.groupBoxSaveScreen.Size = new System.Drawing.Size(131, 420);
            this.groupBoxSaveScreen.TabIndex = 2;
            this.groupBoxSaveScreen.TabStop = false;
            this.groupBoxSaveScreen.Text = "Save screen to file";
            this.groupBoxSaveScreen.Visible = false;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(10, 128);
            this.label11.Margin = new System.Windows.Forms.Padding(0);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(14, 17);
            this.label11.TabIndex = 16;
            this.label11.Text = "x";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(10, 109);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(74, 17);
            this.label10.TabIndex = 15;
            this.label10.Text = "Antialiasing";
            // 
            // numericAntialias
            // 
            this.numericAntialias.Location = new System.Drawing.Point(24, 126);
            this.numericAntialias.Margin = new System.Windows.Forms.Padding(0);
            this.numericAntialias.Maximum = new decimal(new int[] {
            32,
            0,
            0,
            0});
            this.numericAntialias.Name = "numericAntialias";
            this.numericAntialias.Size = new System.Drawing.Size(47, 25);
            this.numericAntialias.TabIndex = 14;
            this.numericAntialias.Value = new decimal(new int[] {
            8,
            0,
            0,
            0});
            // 
            // buttonCloseSaveScreen
            // 
            this.buttonCloseSaveScreen.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Red;
            this.buttonCloseSaveScreen.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.buttonCloseSaveScreen.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonCloseSaveScreen.Location = new System.Drawing.Point(84, 372);
            this.buttonCloseSaveScreen.Name = "buttonCloseSaveScreen";
            this.buttonCloseSaveScreen.Size = new System.Drawing.Size(33, 27);
            this.buttonCloseSaveScreen.TabIndex = 13;
            this.buttonCloseSaveScreen.Tag = "groupBoxSaveScreen";
            this.buttonCloseSaveScreen.Text = "X";
            this.buttonCloseSaveScreen.UseVisualStyleBackColor = true;
            this.buttonCloseSaveScreen.Click += new System.EventHandler(this.HideParentControl_Click);
            // 
            // button5
            // 
            this.button5.Image = global::BrariTro.LevelBuilder.Properties.Resources._1328651774_shine_13;
            this.button5.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.button5.Location = new System.Drawing.Point(14, 185);
            this.button5.Name = "button5";
            this.button5.Size = new System.Drawing.Size(103, 35);
            this.button5.TabIndex = 10;
            this.button5.Text = "&Save";
            this.button5.UseVisualStyleBackColor = true;
            this.button5.Click += new System.EventHandler(this.button5_Click);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(7, 69);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(46, 17);
            this.label5.TabIndex = 12;
            this.label5.Text = "Height";
            // 
            // numericImageHeight
            // 
            this.numericImageHeight.Increment = new decimal(new int[] {
            16,
            0,
            0,
            0});
            this.numericImageHeight.Location = new System.Drawing.Point(53, 67);
            this.numericImageHeight.Maximum = new decimal(new int[] {
            1600,
            0,
            0,
            0});
            this.numericImageHeight.Minimum = new decimal(new int[] {
            16,
            0,
            0,
            0});
            this.numericImageHeight.Name = "numericImageHeight";
            this.numericImageHeight.Size = new System.Drawing.Size(64, 25);
            this.numericImageHeight.TabIndex = 11;
            this.numericImageHeight.Value = new decimal(new int[] {
            480,
            0,
            0,
            0});
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(11, 29);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(42, 17);
            this.label4.TabIndex = 10;
            this.label4.Text = "Width";
            // 
            // numericImageWidth
            // 
            this.numericImageWidth.Increment = new decimal(new int[] {
            16,
            0,
            0,
            0});
            this.numericImageWidth.Location = new System.Drawing.Point(53, 27);
            this.numericImageWidth.Maximum = new decimal(new int[] {
            1600,
            0,
            0,
            0});
            this.numericImageWidth.Minimum = new decimal(new int[] {
            16,
            0,
            0,
            0});
            this.numericImageWidth.Name = "numericImageWidth";
            this.numericImageWidth.Size = new System.Drawing.Size(64, 25);
            this.numericImageWidth.TabIndex = 9;
            this.numericImageWidth.Value = new decimal(new int[] {
            800,
            0,
            0,
            0});
            // 
            // button4
            // 
            this.button4.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Red;
            this.button4.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.button4.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button4.Location = new System.Drawing.Point(681, 24);
            this.button4.Name = "button4";
            this.button4.Size = new System.Drawing.Size(33, 27);
            this.button4.TabIndex = 8;
            this.button4.Text = "X";
            this.button4.UseVisualStyleBackColor = true;
            // 
            // groupBoxCamera
            // 
            this.groupBoxCamera.Controls.Add(this.buttonDefaultCamera);
            this.groupBoxCamera.Controls.Add(this.checkBoxWP7view);
            this.groupBoxCamera.Controls.Add(this.buttonCamera);
            this.groupBoxCamera.Controls.Add(this.buttonCameraClose);
            this.groupBoxCamera.Controls.Add(this.propertyGridCamera);
            this.groupBoxCamera.Dock = System.Windows.Forms.DockStyle.Left;
            this.groupBoxCamera.Location = new System.Drawing.Point(0, 27);
            this.groupBoxCamera.Name = "groupBoxCamera";
            this.groupBoxCamera.Size = new System.Drawing.Size(123, 480);
            this.groupBoxCamera.TabIndex = 3;
            this.groupBoxCamera.TabStop = false;
            this.groupBoxCamera.Text = "Camera";
            this.groupBoxCamera.Visible = false;
            // 
            // buttonDefaultCamera
            // 
            this.buttonDefaultCamera.Location = new System.Drawing.Point(186, 331);
            this.buttonDefaultCamera.Name = "buttonDefaultCamera";
            this.buttonDefaultCamera.Size = new System.Drawing.Size(111, 41);
            this.buttonDefaultCamera.TabIndex = 13;
            this.buttonDefaultCamera.Text = "De&fault Camera";
            this.buttonDefaultCamera.UseVisualStyleBackColor = true;
            this.buttonDefaultCamera.Click += new System.EventHandler(this.buttonDefaultCamera_Click);
            // 
            // checkBoxWP7view
            // 
            this.checkBoxWP7view.AutoSize = true;
            this.checkBoxWP7view.Location = new System.Drawing.Point(12, 415);
            this.checkBoxWP7view.Name = "checkBoxWP7view";
            this.checkBoxWP7view.Size = new System.Drawing.Size(76, 17);
            this.checkBoxWP7view.TabIndex = 12;
            this.checkBoxWP7view.Text = "WP7 View";
            this.checkBoxWP7view.UseVisualStyleBackColor = true;
            this.checkBoxWP7view.CheckedChanged += new System.EventHandler(this.checkBoxWP7view_CheckedChanged);
            // 
            // buttonCamera
            // 
            this.buttonCamera.Image = global::BrariTro.LevelBuilder.Properties.Resources._1328651947_film_camera_35mm;
            this.buttonCamera.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonCamera.Location = new System.Drawing.Point(3, 331);
            this.buttonCamera.Name = "buttonCamera";
            this.buttonCamera.Size = new System.Drawing.Size(108, 41);
            this.buttonCamera.TabIndex = 11;
            this.buttonCamera.Text = "Set &Camera";
            this.buttonCamera.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonCamera.UseVisualStyleBackColor = true;
            this.buttonCamera.Click += new System.EventHandler(this.buttonCamera_Click);
            // 
            // buttonCameraClose
            // 
            this.buttonCameraClose.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Red;
            this.buttonCameraClose.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.buttonCameraClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonCameraClose.Location = new System.Drawing.Point(261, 409);
            this.buttonCameraClose.Name = "buttonCameraClose";
            this.buttonCameraClose.Size = new System.Drawing.Size(33, 27);
            this.buttonCameraClose.TabIndex = 10;
            this.buttonCameraClose.Text = "X";
            this.buttonCameraClose.UseVisualStyleBackColor = true;
            this.buttonCameraClose.Click += new System.EventHandler(this.HideParentControl_Click);
            // 
            // propertyGridCamera
            // 
            this.propertyGridCamera.Dock = System.Windows.Forms.DockStyle.Top;
            this.propertyGridCamera.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.propertyGridCamera.HelpVisible = false;
            this.propertyGridCamera.Location = new System.Drawing.Point(3, 16);
            this.propertyGridCamera.Name = "propertyGridCamera";
            this.propertyGridCamera.Size = new System.Drawing.Size(117, 304);
            this.propertyGridCamera.TabIndex = 0;
            this.propertyGridCamera.ToolbarVisible = false;
            // 
            // folderBrowserDialog1
            // 
            this.folderBrowserDialog1.Description = "Save entire menu system into one folder";
            // 
            // groupBoxBackground
            // 
            this.groupBoxBackground.Controls.Add(this.checkBoxTempBackg);
            this.groupBoxBackground.Controls.Add(this.buttonSetBack);
            this.groupBoxBackground.Controls.Add(this.buttonCloseBackg);
            this.groupBoxBackground.Controls.Add(this.label8);
            this.groupBoxBackground.Controls.Add(this.numericBackgY);
            this.groupBoxBackground.Controls.Add(this.label9);
            this.groupBoxBackground.Controls.Add(this.numericBackgX);
            this.groupBoxBackground.Controls.Add(this.label6);
            this.groupBoxBackground.Controls.Add(this.numericBackgHeight);
            this.groupBoxBackground.Controls.Add(this.label7);
            this.groupBoxBackground.Controls.Add(this.numericBackgWidth);
            this.groupBoxBackground.Controls.Add(this.textBoxTempBackg);
            this.groupBoxBackground.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBoxBackground.Location = new System.Drawing.Point(123, 87);
            this.groupBoxBackground.Name = "groupBoxBackground";
            this.groupBoxBackground.Size = new System.Drawing.Size(547, 145);
            this.groupBoxBackground.TabIndex = 4;
            this.groupBoxBackground.TabStop = false;
            this.groupBoxBackground.Text = "Temporary background";
            this.groupBoxBackground.Visible = false;
            // 
            // checkBoxTempBackg
            // 
            this.checkBoxTempBackg.AutoSize = true;
            this.checkBoxTempBackg.Location = new System.Drawing.Point(307, 66);
            this.checkBoxTempBackg.Name = "checkBoxTempBackg";
            this.checkBoxTempBackg.Size = new System.Drawing.Size(80, 21);
            this.checkBoxTempBackg.TabIndex = 21;
            this.checkBoxTempBackg.Text = "Display it";
            this.checkBoxTempBackg.UseVisualStyleBackColor = true;
            this.checkBoxTempBackg.CheckedChanged += new System.EventHandler(this.checkBoxTempBackg_CheckedChanged);
            // 
            // buttonSetBack
            // 
            this.buttonSetBack.Location = new System.Drawing.Point(407, 24);
            this.buttonSetBack.Name = "buttonSetBack";
            this.buttonSetBack.Size = new System.Drawing.Size(116, 49);
            this.buttonSetBack.TabIndex = 14;
            this.buttonSetBack.Text = "Set &Background";
            this.buttonSetBack.UseVisualStyleBackColor = true;
            this.buttonSetBack.Click += new System.EventHandler(this.buttonSetBack_Click);
            // 
            // buttonCloseBackg
            // 
            this.buttonCloseBackg.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Red;
            this.buttonCloseBackg.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.buttonCloseBackg.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonCloseBackg.Location = new System.Drawing.Point(490, 97);
            this.buttonCloseBackg.Name = "buttonCloseBackg";
            this.buttonCloseBackg.Size = new System.Drawing.Size(33, 27);
            this.buttonCloseBackg.TabIndex = 14;
            this.buttonCloseBackg.Text = "X";
            this.buttonCloseBackg.UseVisualStyleBackColor = true;
            this.buttonCloseBackg.Click += new System.EventHandler(this.HideParentControl_Click);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(19, 109);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(15, 17);
            this.label8.TabIndex = 20;
            this.label8.Text = "Y";
            // 
            // numericBackgY
            // 
            this.numericBackgY.Location = new System.Drawing.Point(40, 105);
            this.numericBackgY.Maximum = new decimal(new int[] {
            1600,
            0,
            0,
            0});
            this.numericBackgY.Minimum = new decimal(new int[] {
            1600,
            0,
            0,
            -2147483648});
            this.numericBackgY.Name = "numericBackgY";
            this.numericBackgY.Size = new System.Drawing.Size(64, 25);
            this.numericBackgY.TabIndex = 19;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(18, 67);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(16, 17);
            this.label9.TabIndex = 18;
            this.label9.Text = "X";
            // 
            // numericBackgX
            // 
            this.numericBackgX.Location = new System.Drawing.Point(40, 65);
            this.numericBackgX.Maximum = new decimal(new int[] {
            1600,
            0,
            0,
            0});
            this.numericBackgX.Minimum = new decimal(new int[] {
            1600,
            0,
            0,
            -2147483648});
            this.numericBackgX.Name = "numericBackgX";
            this.numericBackgX.Size = new System.Drawing.Size(64, 25);
            this.numericBackgX.TabIndex = 17;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(134, 107);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(46, 17);
            this.label6.TabIndex = 16;
            this.label6.Text = "Height";
            // 
            // numericBackgHeight
            // 
            this.numericBackgHeight.Increment = new decimal(new int[] {
            16,
            0,
            0,
            0});
            this.numericBackgHeight.Location = new System.Drawing.Point(180, 105);
            this.numericBackgHeight.Maximum = new decimal(new int[] {
            1600,
            0,
            0,
            0});
            this.numericBackgHeight.Minimum = new decimal(new int[] {
            16,
            0,
            0,
            0});
            this.numericBackgHeight.Name = "numericBackgHeight";
            this.numericBackgHeight.Size = new System.Drawing.Size(64, 25);
            this.numericBackgHeight.TabIndex = 15;
            this.numericBackgHeight.Value = new decimal(new int[] {
            480,
            0,
            0,
            0});
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(138, 67);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(42, 17);
            this.label7.TabIndex = 14;
            this.label7.Text = "Width";
            // 
            // numericBackgWidth
            // 
            this.numericBackgWidth.Increment = new decimal(new int[] {
            16,
            0,
            0,
            0});
            this.numericBackgWidth.Location = new System.Drawing.Point(180, 65);
            this.numericBackgWidth.Maximum = new decimal(new int[] {
            2048,
            0,
            0,
            0});
            this.numericBackgWidth.Minimum = new decimal(new int[] {
            16,
            0,
            0,
            0});
            this.numericBackgWidth.Name = "numericBackgWidth";
            this.numericBackgWidth.Size = new System.Drawing.Size(64, 25);
            this.numericBackgWidth.TabIndex = 13;
            this.numericBackgWidth.Value = new decimal(new int[] {
            800,
            0,
            0,
            0});
            // 
            // textBoxTempBackg
            // 
            this.textBoxTempBackg.Location = new System.Drawing.Point(14, 26);
            this.textBoxTempBackg.Name = "textBoxTempBackg";
            this.textBoxTempBackg.Size = new System.Drawing.Size(373, 25);
            this.textBoxTempBackg.TabIndex = 0;
            this.textBoxTempBackg.DoubleClick += new System.EventHandler(this.textBoxTempBackg_DoubleClick);
            // 
            // levelBuilder
            // 
            this.levelBuilder.AllowDrop = true;
            this.levelBuilder.BackColor = System.Drawing.Color.Black;
            this.levelBuilder.ContextMenuStrip = this.contextMenuStrip1;
            this.levelBuilder.CustomMenu = null;
            this.levelBuilder.Dock = System.Windows.Forms.DockStyle.Fill;
            this.levelBuilder.DrawTarget = LBCDrawTarget.Nothing;
            this.levelBuilder.Location = new System.Drawing.Point(123, 27);
            this.levelBuilder.Name = "levelBuilder";
            this.levelBuilder.SelectedNode = null;
            this.levelBuilder.ShowCharacterPreview = false;
            this.levelBuilder.ShowGrid = false;
            this.levelBuilder.ShowHighlightBorder = false;
            this.levelBuilder.ShowHUD = false;
            this.levelBuilder.ShowInsertPreview = false;
            this.levelBuilder.ShowLabels = false;
            this.levelBuilder.ShowPlatformBoundingBoxes = false;
            this.levelBuilder.ShowPoints = false;
            this.levelBuilder.ShowTempBackground = false;
            this.levelBuilder.ShowWaypoints = false;
            this.levelBuilder.Size = new System.Drawing.Size(678, 480);
            this.levelBuilder.TabIndex = 0;
            this.levelBuilder.Waypoints = null;
            this.levelBuilder.DragDrop += new System.Windows.Forms.DragEventHandler(this.levelBuilder_DragDrop);
            this.levelBuilder.DragEnter += new System.Windows.Forms.DragEventHandler(this.levelBuilder_DragEnter);
            this.levelBuilder.MouseDown += new System.Windows.Forms.MouseEventHandler(this.levelBuilderControl_MouseDown);
            this.levelBuilder.MouseMove += new System.Windows.Forms.MouseEventHandler(this.levelBuilderControl_MouseMove);
            this.levelBuilder.MouseUp += new System.Windows.Forms.MouseEventHandler(this.levelBuilder_MouseUp);
            // 
            // MainForm
            // 
            this.ClientSize = new System.Drawing.Size(801, 531);
            this.Controls.Add(this.groupBoxBackground);
            this.Controls.Add(this.groupBoxSaveScreen);
            this.Controls.Add(this.groupBoxDeploy);
            this.Controls.Add(this.levelBuilder);
            this.Controls.Add(this.groupBoxCamera);
            this.Controls.Add(this.menuStrip1);
            this.Controls.Add(this.statusStrip1);
            this.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "MainForm";
            this.Text = "BrariTro - Level Builder";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.contextMenuStrip1.ResumeLayout(false);
            this.groupBoxDeploy.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.groupBoxSaveScreen.ResumeLayout(false);
            this.groupBoxSaveScreen.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericAntialias)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericImageHeight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericImageWidth)).EndInit();
            this.groupBoxCamera.ResumeLayout(false);
            this.groupBoxCamera.PerformLayout();
            this.groupBoxBackground.ResumeLayout(false);
            this.groupBoxBackground.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericBackgY)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericBackgX)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericBackgHeight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericBackgWidth)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
