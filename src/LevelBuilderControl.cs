/*
 * Hosts a game instance on a WinForms graphics surface and renders one of four targets (nothing, a
 * level, the global menu manager or a custom menu), chosen through DrawTarget, which swaps the
 * delegate that Draw calls. Initialize must run first: it creates the content managers, the game,
 * the sprite batch, the shared marker models and the export render target. The level-management
 * methods replace ActualLevel and reload the game's drawable components. The Add and Remove
 * methods keep the level's runtime object lists in step with its config lists. Most mutators call
 * Invalidate, so the next paint runs Draw; TimerRedraw can also repaint periodically.
 */
namespace BrariTro.LevelBuilder {
    using BrariTro.Episode1;
    using BrariTro.Episode1.Components;
    using BrariTro.Episode1.Components.Particles.ParticleSystems;
    using BrariTro.Episode1.Configuration;
    using BrariTro.Episode1.Controller.AI;
    using BrariTro.Episode1.Levels;
    using BrariTro.Episode1.Primitives3D;
    using BrariTro.TextureMenu;
    using System;
    using System.Collections.Generic;
    using Microsoft.Xna.Framework;
    using Microsoft.Xna.Framework.Content;
    using Microsoft.Xna.Framework.Graphics;
    using System.IO;
    using System.Windows.Forms;
    using BrariTro.Util;
    using Menu = BrariTro.TextureMenu.Menu;
    
    public class LevelBuilderControl : GraphicsDeviceControl {

        /// <summary>
        /// Created in Initialize from the control's GraphicsDevice, so it is null until then.
        /// </summary>
        public GameBrariTro Game { get; private set; }

        private SpriteFont labelFont;

        /// <summary>
        /// Loaded once in Initialize and shared by every marker model built from them.
        /// </summary>
        private Model rpModel, boxModel;

        private Texture2D texture;
        /// <summary>
        /// A white fill texture with alpha 90, used as the brush for menu grid lines and highlight
        /// borders.
        /// </summary>
        private Texture2D gridlineTexture;
        private Texture2D background;
        /// <summary>
        /// Separate from Content, so unloading the temporary background never unloads level or menu
        /// assets held by Content.
        /// </summary>
        private ContentManager backgroundContent;

        /// <summary>
        /// Null draws the whole texture; SetTempBackground fills it with the texture bounds when no
        /// region is given.
        /// </summary>
        private Rectangle? backgSourceRegion;

        /// <summary>
        /// The marker models are single instances, moved with Update and drawn once for each point
        /// they mark.
        /// </summary>
        private LevelBuilderModel boxPoint;
        private LevelBuilderModel respawnPoint;
        private LevelBuilderModel particle;
        /// <summary>
        /// A unit cube that DrawPlatformBoundingBox scales, rotates and moves for each platform.
        /// </summary>
        private CubePrimitive PlatformBoudingBox; 

        private LevelBuilderModel previewObject;

        /// <summary>
        /// An identity matrix except M42, which in XNA's row-vector layout is the Y translation, so
        /// the character is shifted down by 0.1 units.
        /// </summary>
        private Matrix characterDrawOffset;

        /// <summary>
        /// Screen-space rectangles drawn over everything in deep pink while ShowHighlightBorder is
        /// set.
        /// </summary>
        public List<Rectangle> HighlightBorders { get; private set; }

        /// <summary>
        /// Raised by the DrawTarget setter only when the value changes, and by ReloadContent every
        /// time.
        /// </summary>
        public event Action<LevelBuilderControl, LBCDrawTarget> DrawTargetChanged;

        public ContentManager Content { get; private set; }

        public ModelCollector ModelPreset { get; private set; }

        public Waypoints Waypoints { get; set; }

        /// <summary>
        /// DefaultValue only informs designers and property grids; the auto-properties themselves
        /// start as false until assigned.
        /// </summary>
        [System.ComponentModel.DefaultValue(true)]
        public bool ShowGrid { get; set; }
        [System.ComponentModel.DefaultValue(true)]
        public bool ShowPoints { get; set; }
        [System.ComponentModel.DefaultValue(true)]
        public bool ShowLabels { get; set; }

        [System.ComponentModel.DefaultValue(true)]
        public bool ShowHUD { get; set; }
        [System.ComponentModel.DefaultValue(true)]
        public bool ShowInsertPreview { get; set; }
        [System.ComponentModel.DefaultValue(true)]
        public bool ShowHighlightBorder { get; set; }
        [System.ComponentModel.DefaultValue(true)]
        public bool ShowWaypoints { get; set; }

        /// <summary>
        /// Vykreslovat 3D modely v leveli.
        /// </summary>
        [System.ComponentModel.DefaultValue(true)]
        public bool ShowPlatformBoundingBoxes { get; set; }

        /// <summary>
        /// Offscreen target for PNG export, sized to the viewport when created and multisampled as
        /// requested.
        /// </summary>
        private RenderTarget2D fileRender;

        public bool ShowTempBackground { get; set; }

        private LBCDrawTarget drawTarget;
        /// <summary>
        /// Assigned only by the DrawTarget setter; Draw invokes it each paint.
        /// </summary>
        private Action<GameTime> drawCallback;
        /// <summary>
        /// No-op draw used for LBCDrawTarget.Nothing.
        /// </summary>
        private Action<GameTime> dummyDraw = gt => { };

        public Menu CustomMenu { get; set; }

        public BrariTro.Episode1.Components.PlayableCharacter CharacterModel { get; private set; }

        public LBCDrawTarget DrawTarget {
            get { return drawTarget; }
            // Maps the new value to a draw method. An unlisted value keeps the previous callback
            // but is still stored as the target.
            set {
                LBCDrawTarget oldVal = drawTarget;
                
                switch (value) {
                    case LBCDrawTarget.Nothing:
                        drawCallback = this.dummyDraw; break;
                    case LBCDrawTarget.Level:
                        drawCallback = this.DrawGame; break;
                    case LBCDrawTarget.MenuManager:
                        drawCallback = this.DrawMenuManager; break;
                    case LBCDrawTarget.Menu:
                        drawCallback = this.DrawCustomMenu; break;
                    default:
                        break;
                }

                drawTarget = value;
                // Invalidate runs even when the value is unchanged, so reassigning the same target
                // still forces a repaint.
                this.Invalidate();

                if (drawTarget != oldVal && DrawTargetChanged != null) {
                    DrawTargetChanged(this, this.DrawTarget);
                }
            }
        }

        public Level ActualLevel { get; private set; }

        private Menu hudMenu;

        /// <summary>
        /// Timer for managing the monogame rendering frequency.
        /// </summary>
        public Timer TimerRedraw { get; private set; }

        /// <summary>
        /// Does not own.
        /// </summary>
        public WPNode SelectedNode { get; set; }

        /// <summary>
        /// A default GameTime reused for every live draw callback.
        /// </summary>
        private GameTime gametime = new GameTime();

        #region Level management

        /// <summary>
        /// Disposes the current level, loads and initializes the new one, reloads drawable
        /// components and injects the menu. Then it asks for a HUD descriptor in a modal dialog.
        /// Cancelling keeps the previous HUD, and a failed HUD load clears it and shows a warning.
        /// Errors from loading the level itself propagate to the caller.
        /// </summary>
        public void LoadLevel(string levelPath) {
            if (null != ActualLevel) {
                ActualLevel.Dispose();
            }

            ActualLevel = LevelConfig.LoadLevel(levelPath, this.Game, false);
            ActualLevel.Initialize();

            this.Game.LoadComponents(this.Content, typeof(DrawableGameComponent));
            this.Game.InjectAndInitMenu(ActualLevel, this.ModelPreset);


            using (OpenFileDialog ofd = new OpenFileDialog()) {
                ofd.Filter = "XML|*.xml";
                ofd.Title = "Open HUD descriptor";
                if (ofd.ShowDialog() == System.Windows.Forms.DialogResult.OK) {
                    using (Stream os = ofd.OpenFile()) {
                        try {
                            this.hudMenu = BrariTro.TextureMenu.Menu.DeserializeXML(os);
                            this.hudMenu.LoadContent(Content);
                        } catch (Exception e) {
                            // Cleared so DrawGame skips the HUD instead of drawing a half-loaded
                            // menu.
                            this.hudMenu = null;
                            MessageBox.Show(e.Message, "HUD failed", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                    }
                }
            }

            this.Invalidate();
        }

        /// <summary>
        /// Disposes the current manager before loading a new one from the file. File and parse
        /// errors propagate; Initialize catches them for the default path. No repaint is requested
        /// here.
        /// </summary>
        public void LoadMenuManager(string managerPath) {

            if (null != MenuManager.Current) {
                MenuManager.Current.Dispose();
            }
            using (var fs = File.OpenRead(managerPath)) {
                MenuManager.Load(fs, this.Game, this.GraphicsDevice, this.Game.SpriteBatch, Content);
            }
        }

        /// <summary>
        /// The menu is deserialized first. If no manager is current, the default manager is loaded
        /// before the menu's LoadContent runs. A missing file throws before CustomMenu changes.
        /// </summary>
        public void LoadCustomMenu(string menuPath) {

            using (var fs = File.OpenRead(menuPath)) {
                CustomMenu = Menu.DeserializeXML(fs);
            }

            if (null == MenuManager.Current) {
                this.LoadMenuManager("Menu/MenuManager.xml");
            }

            CustomMenu.LoadContent(Content);
            Invalidate();
        }

        /// <summary>
        /// Zmeni temp pozadi, ktere je jen jako sem-tam pro developera 
        /// </summary>
        /// <param name="contentPath">cesta v Content\</param>
        /// <param name="sourceRegion">jaka oblast textury se nakresli na display</param>
        public void SetTempBackground(string contentPath, Rectangle? sourceRegion) {
            // The old texture is disposed before it is replaced, through its own content manager,
            // so a later Load reads the file again. A null contentPath only clears the background.
            if (null != this.background) {
                // Unload releases every asset loaded through backgroundContent; the background
                // texture is the only one this class loads there.
                this.backgroundContent.Unload();
            }
            if (null != contentPath) {
                this.background = this.backgroundContent.Load<Texture2D>(contentPath);
            } else this.background = null;
            // With no region given, the full texture is used; a 1920x1080 texture becomes source
            // (0,0,1920,1080), stretched to the control size. If both arguments are null, the old
            // region stays, but nothing is drawn because background is null.
            if (sourceRegion.HasValue) {
                this.backgSourceRegion = sourceRegion;
            } else {
                if (null != background) {
                    this.backgSourceRegion = this.background.Bounds;
                }
            }
            this.Invalidate();
        }

        /// <summary>
        /// Builds an empty level with the "skycastle" background, empty lists and blank fluid and
        /// music paths, then initializes it like a loaded level. The HUD menu is left as it was.
        /// </summary>
        public void NewLevel() {
            if (null != ActualLevel) {
                ActualLevel.Dispose();
            }

            ActualLevel = new Level(this.Game, new LevelConfig() {
                BackgroundItems = new List<BackgroundItemConfig>(),
                BackgroundPath = "skycastle",
                Fluid = new FluidDeathConfig() {
                    TexturePaths = new List<TextureItem>(),
                    WaterPath = string.Empty
                },
                Platforms = new List<PlatformConfig>(32),
                Respawns = new List<Vector2>(4),
                PowerUpConfigs = new List<PowerUpConfig>(4),
                Particles = new List<ParticleEffectGenerator>(),
                MusicPath = string.Empty
            }, false);
            // The single respawn point at (1,1) is added before Initialize, so the level starts
            // with one spawn location.
            ActualLevel.Config.Respawns.Add(new Vector2(1f, 1f));
            ActualLevel.Initialize();

            this.Game.LoadComponents(this.Content, typeof(DrawableGameComponent));
            this.Invalidate();
        }

        /// <summary>
        /// Re-reads the current level's config in place; does nothing without a level.
        /// </summary>
        public void ReloadLevel() {
            if (null != ActualLevel) {
                ActualLevel.ReloadConfig();
                this.Invalidate();
            }
        }

        /// <summary>
        /// Reloads each platform tile from its config; it does not invalidate, so the change shows
        /// on the next repaint.
        /// </summary>
        public void ReloadPlatforms() {
            if (null != ActualLevel) {
                ActualLevel.PlatformModels.ForEach(pt => pt.ReloadConfig());
            }
        }

        #endregion

        /// <summary>
        /// Order matters: content managers and Game must exist before models, fonts and marker
        /// models are created, and the graphics device must exist before the game is built from it.
        /// </summary>
        protected override void Initialize() {
            TimerRedraw = new Timer();
            TimerRedraw.Tick += this.TimerRedraw_Tick;
            TimerRedraw.Interval = 1024;

            // Resize only repaints; the aspect ratio given to InitializeMatrices below is not
            // recomputed by this handler.
            Resize += (e, p) => this.Invalidate();

            Content = new ContentManager(Services, "Content");
            backgroundContent = new ContentManager(Services, "Content");

            this.Game = new GameBrariTro(this.GraphicsDevice);
            Game.SpriteBatch = new SpriteBatch(GraphicsDevice);

            rpModel = Content.Load<Model>("sphere");
            boxModel = Content.Load<Model>("box");

            labelFont = Content.Load<SpriteFont>("menu\\fonts\\smallLabel");

            this.PlatformBoudingBox = new BrariTro.Episode1.Primitives3D.CubePrimitive(this.GraphicsDevice);

            texture = Content.Load<Texture2D>("Sprites\\Particle");

            // Taken from the control size at this moment; with a height of 0 the float division
            // gives infinity rather than throwing.
            float aspectRatio = this.Width / (float)this.Height;
            this.Game.InitializeMatrices(aspectRatio);

            // Respawn markers are yellow spheres, grid points grey boxes, particle markers blue
            // boxes and the insert preview a white box built with the other constructor.
            this.respawnPoint = new LevelBuilderModel(this.Game, rpModel, Color.Yellow.ToVector3(), texture, 20, true);
            this.boxPoint = new LevelBuilderModel(this.Game, boxModel, new Vector3(0.75f), texture, 10, true);
            this.particle = new LevelBuilderModel(this.Game, boxModel, new Vector3(0.05f, 0.1f, 0.91f), texture, 20, true);
            this.previewObject = new LevelBuilderModel(this.Game, boxModel, Color.White.ToVector3(), 0.5f, false);

            this.HighlightBorders = new List<Rectangle>();

            int antialiasig = 8;
            // The multisample count here is 8; DrawToStreamAsPng rebuilds the target whenever a
            // different count is asked for.
            this.fileRender = this.CreateRenderTarget(antialiasig);

            // Sets the field directly, bypassing the setter, so no event fires and no callback is
            // assigned.
            this.drawTarget = LBCDrawTarget.Nothing;

            this.gridlineTexture = MenuHelper.CreateFillTexture(new Color(255, 255, 255, 90), GraphicsDevice);

            // Exceptions from this deserialization are not caught, unlike the menu manager load
            // below.
            this.ModelPreset = BrariTro.Episode1.Configuration.ModelCollector.Deserialize("Configuration/ModelCollector.xml");

            // A missing or broken default manager is only logged to stderr, so the control still
            // finishes initializing.
            try {
                this.LoadMenuManager("Menu/MenuManager.xml");
            } catch (Exception e) {
                Console.Error.WriteLine(e);
            }

            Console.WriteLine("Initialized");

            // Identity apart from a Y translation of -0.1 in M42, used to lower the previewed
            // character.
            this.characterDrawOffset = new Matrix() {
                M11 = 1f,
                M22 = 1f,
                M33 = 1f,
                M44 = 1f,
                M42 = -0.1f,
            };
        }

        /// <summary>
        /// Sized from the current viewport, so a target built before a resize keeps the old size.
        /// DiscardContents means its pixels are not preserved once another target is set.
        /// </summary>
        private RenderTarget2D CreateRenderTarget(int antialias) {
            return new RenderTarget2D(this.GraphicsDevice,
                   this.GraphicsDevice.Viewport.Width,
                   this.GraphicsDevice.Viewport.Height,
                   false,
                   SurfaceFormat.Color,
                   DepthFormat.Depth24Stencil8,
                   antialias,
                   RenderTargetUsage.DiscardContents);
        }

        private void TimerRedraw_Tick(object sender, EventArgs e) {
            this.Invalidate();
        }
        

        /// <summary>
        /// Paints in layers: optional temporary background, then the active target's callback, then
        /// highlight borders on top.
        /// </summary>
        protected override void Draw() {

            // A colour rebuilt from RGB only, so the clear colour is always opaque whatever
            // BackColor's alpha is.
            GraphicsDevice.Clear(new Color(this.BackColor.R, this.BackColor.G, this.BackColor.B));

            try {
                if (this.ShowTempBackground) {
                        if (null != background) {
                            this.Game.SpriteBatch.Begin();

                            this.Game.SpriteBatch.Draw(background,
                                new Rectangle(0, 0, this.Width, this.Height),
                                this.backgSourceRegion,
                                Color.White);

                            this.Game.SpriteBatch.End();
                        }
                }

                try {
                    // The inner catch lets highlight borders still be drawn after a failing
                    // callback.
                    this.drawCallback(gametime);
                } catch (Exception e) {
                    Console.WriteLine(e);
                    // Ends any sprite batch the failed callback left open; if none was begun,
                    // End's own exception is swallowed.
                    try { Game.SpriteBatch.End(); } catch { }
                }

                if (ShowHighlightBorder) {
                    this.Game.SpriteBatch.Begin();
                    foreach (var r in this.HighlightBorders) {
                        MenuHelper.DrawBorder(Game.SpriteBatch, gridlineTexture, r, Color.DeepPink, 4);
                    }
                    this.Game.SpriteBatch.End();
                }

            } catch (Exception e) {
                Console.WriteLine(e);
                try { Game.SpriteBatch.End(); } catch { }
            }
        }

        private void DrawBorder(Rectangle rect, Color color, int width) {
            MenuHelper.DrawBorder(Game.SpriteBatch, gridlineTexture, rect, color, width);
        }

        /// <summary>
        /// Centres the text on the projected point: text measuring 80x20 at screen (400,300) is
        /// drawn from (360,290). The caller must have begun the sprite batch.
        /// </summary>
        private void DrawLabel(Vector3 worldPosition, string text) {

            var measure = this.labelFont.MeasureString(text);

            var worldCenter = this.Game.WorldToScreenPosition(worldPosition);

            worldCenter.X -= measure.X / 2;
            worldCenter.Y -= measure.Y / 2;
            Game.SpriteBatch.DrawString(this.labelFont, text, worldCenter, Color.BlanchedAlmond);
        }

        /// <summary>
        /// Level geometry first, then editor overlays, HUD, waypoints, character preview and grid,
        /// so later 2D layers cover earlier ones.
        /// </summary>
        private void DrawGame(GameTime gt) {
            DrawActualLevel(gt);
            DrawEditorContent();

            if (ShowHUD && null != this.hudMenu) {
                this.Game.SpriteBatch.Begin();

                this.hudMenu.Draw(this.Game.SpriteBatch, Color.White);

                this.Game.SpriteBatch.End();
            }


            if (this.ShowWaypoints) {
                this.DrawWaypoints();
            }
            if (this.ShowCharacterPreview) {
                DrawCharacterPreview();
            }
            if (ShowGrid) {
                DrawGameGrid();
            }
        }

        public bool ShowCharacterPreview { get; set; }
        /// <summary>
        /// build, load and draw a character model
        /// </summary>
        private void DrawCharacterPreview() {
            // Created lazily on the first preview draw and kept afterwards, and
            // LoadAndConfigureCharacter runs only that once.
            if (null == CharacterModel) {
                CharacterModel = new BrariTro.Episode1.Components.PlayableCharacter(
                    this.Game, "Character Preview", Game.ModelPresets["character_default"], Content);

                Game.LoadAndConfigureCharacter();
            }
            var mtr = CharacterModel.ConstructMatrix(
                Vector2.Zero,
                -1,
                0,
                characterDrawOffset);

            // Bones are set before each draw so the model is posed for the matrix built just
            // above.
            CharacterModel.SetBones();
            CharacterModel.DrawModelItself(mtr, 0.5f /* scale to 50% */);
        }

        /// <summary>
        /// Draws every node as a 5x30 bar around its projected position at depth 1, coloured by
        /// behaviour, with a line to each sibling. A line to a sibling whose Dijkstra predecessor
        /// is this node is thicker and burlywood when ShowDijkstra is set.
        /// </summary>
        private void DrawWaypoints() {
            if (null != this.Waypoints) {
                this.Game.SpriteBatch.Begin();

                foreach (var wp in this.Waypoints.AllWaypoints.Values) {
                    Vector2 wpPos = this.Game.WorldToScreenPosition(new Vector3(wp.Position, 1));

                    var sRect = new Rectangle((int)wpPos.X - 2, (int)wpPos.Y - 15, 5, 30);

                    Color wpColor = Color.Violet;

                    // Cases match the exact flag value: Fall|LowJump gets dark blue, but any
                    // combination not listed, such as Fall|Jump, keeps the violet default.
                    switch (wp.Behaviour) {
                        case NodeBahaviour.Jump: wpColor = Color.GreenYellow; break;
                        case NodeBahaviour.Endpoint: wpColor = Color.IndianRed; break;
                        case NodeBahaviour.Fall: wpColor = Color.Navy; break;
                        case NodeBahaviour.Fall | NodeBahaviour.LowJump: wpColor = new Color(0, 0, 158, 255); break;
                        case NodeBahaviour.MoveBackward | NodeBahaviour.MoveForward: wpColor = new Color(150, 60, 10, 255); break;
                        case NodeBahaviour.JumpExtraLow: wpColor = new Color(200, 110, 200, 255); break;
                    }
                    BrariTro.TextureMenu.MenuHelper.FillRectangle(Game.SpriteBatch, sRect, wpColor);
                    if (wp == this.SelectedNode)
                        BrariTro.TextureMenu.MenuHelper.DrawBorder(Game.SpriteBatch, sRect, Color.DarkOrange, 4);

                    foreach (var wps in wp.Siblings) {
                        Vector2 pos = this.Game.WorldToScreenPosition(new Vector3(wps.Position, 1));
                        if (ShowDijkstra && wps.DijkstraPredcessor == wp) {
                            BrariTro.TextureMenu.MenuHelper.DrawLine(Game.SpriteBatch, wpPos, pos, 3, Color.BurlyWood);
                        } else {
                            BrariTro.TextureMenu.MenuHelper.DrawLine(Game.SpriteBatch, wpPos, pos, 2, Color.LightGreen);
                        }
                        
                    }
                }


                this.Game.SpriteBatch.End();
            }
        }

        public bool ShowDijkstra { get; set; }

        /// <summary>
        /// Begin and End wrap the menu, the warning and the grid, so the grid is drawn over the
        /// menu.
        /// </summary>
        private void DrawMenuManager(GameTime gt) {
            this.Game.SpriteBatch.Begin();

            if (null != MenuManager.Current && 
                MenuManager.Current.ContentLoaded) {
                MenuManager.Current.Draw(this.Game.SpriteBatch, Color.White/*tint*/);
            } else {
                this.DrawWarningMessage("Menu manager not loaded");
            }

            if (this.ShowGrid) {
                this.DrawMenuGrid();
            }

            Game.SpriteBatch.End();
        }

        /// <summary>
        /// Needs a begun sprite batch; the text starts at one third of the width and half the
        /// height.
        /// </summary>
        private void DrawWarningMessage(string messageText) {
            this.Game.SpriteBatch.DrawString(
                labelFont,
                messageText,
                new Vector2(this.Width / 3, this.Height / 2), Color.DarkRed);
        }

        /// <summary>
        /// Lines every 50 pixels starting at 50: a 220-pixel-wide control gets vertical lines at x
        /// = 50, 100, 150 and 200.
        /// </summary>
        private void DrawMenuGrid() {
            const int offsetBetweenLines = 50;
            for (int i = offsetBetweenLines; i < this.Width; i += offsetBetweenLines) {
                this.Game.SpriteBatch.Draw(gridlineTexture, new Rectangle(i, 0, 1, this.Height), Color.Silver);
            }
            for (int i = offsetBetweenLines; i < this.Height; i += offsetBetweenLines) {
                this.Game.SpriteBatch.Draw(gridlineTexture, new Rectangle(0, i, this.Width, 1), Color.Silver);
            }
        }

        private void DrawCustomMenu(GameTime gt) {
            this.Game.SpriteBatch.Begin();

            if (null != CustomMenu && CustomMenu.ContentLoaded) {
                CustomMenu.Draw(this.Game.SpriteBatch, Color.White/*tint*/);
            } else {
                this.DrawWarningMessage("Custom menu not loaded");
            }

            if (this.ShowGrid) {
                this.DrawMenuGrid();
            }

            Game.SpriteBatch.End();
        }

        /// <summary>
        /// Renders only the level, without editor overlays, HUD or grid, into the offscreen target.
        /// The requested size is passed to SaveAsPng while the target stays at viewport size.
        /// </summary>
        public void DrawToStreamAsPng(Stream output, int width, int height, int antialiasing = 8) {
            if (this.fileRender.MultiSampleCount != antialiasing) {
                this.fileRender.Dispose();
                this.fileRender = this.CreateRenderTarget(antialiasing);
            }
            this.GraphicsDevice.SetRenderTarget(fileRender);
            {
                this.GraphicsDevice.Clear(new Color(this.BackColor.R, this.BackColor.G, this.BackColor.B));
                this.DrawActualLevel(new GameTime()); //reset everytime, dont want backgrounds creep away etc., so it is probably ok
            }
            // Unbinding returns drawing to the control's back buffer and lets the target be read
            // as a texture.
            this.GraphicsDevice.SetRenderTarget(null);
            this.fileRender.SaveAsPng(output, width, height);
        }
 
        /// <summary>
        /// Draws the background model, background items, platforms, power-ups and fluid in that
        /// order. Without a level it only shows a warning.
        /// </summary>
        private void DrawActualLevel(GameTime gt) {
            if (null != this.ActualLevel) {
                //Level draws itself over the graphics device transition.
                this.ActualLevel.BackgroundModel.Draw(gt);

                this.ActualLevel.BackgroundItems.ForEach(bi => bi.Draw(gt));
                this.ActualLevel.PlatformModels.ForEach(pt => pt.Draw(gt));

                if (null != ActualLevel.PowerupItems) {
                    // Visible is forced on so power-ups hidden during play are still shown in the
                    // editor.
                    this.ActualLevel.PowerupItems.ForEach(pt => { pt.Visible = true; pt.Draw(gt); });
                }
                this.ActualLevel.Fluid.Draw(gt);
            } else {
                this.Game.SpriteBatch.Begin();
                this.DrawWarningMessage("Level not loaded");
                this.Game.SpriteBatch.End();
            }
        }

        /// <summary>
        /// Every overlay is skipped when no level is loaded.
        /// </summary>
        private void DrawEditorContent() {
            if (this.ActualLevel != null) {
                if (ShowPlatformBoundingBoxes) {
                    this.ActualLevel.PlatformModels.ForEach(
                        pt => this.DrawPlatformBoundingBox(pt.Config, Color.Red));
                }

                if (ShowPoints) {
                    DrawHelpPoints();
                }

                if (ShowLabels) {
                    this.Game.SpriteBatch.Begin();
                    // Labels sit at each platform's configured translation, read from the config
                    // list rather than the runtime tiles.
                    this.ActualLevel.Config.Platforms.ForEach(pt => this.DrawLabel(pt.Transforms.Translation, pt.Name));
                    this.Game.SpriteBatch.End();
                }
                if (ShowInsertPreview) {
                    this.previewObject.Draw();
                }
            }
        }

        /// <summary>
        /// The one particle marker and the one respawn marker are moved to each configured position
        /// and drawn there.
        /// </summary>
        private void DrawHelpPoints() {
            foreach (ParticleEffectGenerator pg in this.ActualLevel.Config.Particles) {
                this.particle.Update(pg.Position, 0.1f);
                this.particle.Draw();
            }
            foreach (Vector2 res in this.ActualLevel.Config.Respawns) {
                this.respawnPoint.Update(res, 0.1f);
                this.respawnPoint.Draw();
            }
        }

        /// <summary>
        /// Integer points from -5 to 5 on x and -3 to 3 on y give 77 cells, each drawn as a 0.02
        /// marker at the corner plus 0.01 markers at the three half offsets, so cell (0,0) also
        /// gets (0.5,0), (0,0.5) and (0.5,0.5): 308 draws in all.
        /// </summary>
        private void DrawGameGrid() {
            for (float i = -5; i < 6; i++)
                for (float j = -3; j < 4; j++) {
                    this.boxPoint.Update(new Vector2(i, j), 0.02f);
                    this.boxPoint.Draw();

                    this.boxPoint.Update(new Vector2(i + 0.5f, j), 0.01f);
                    this.boxPoint.Draw();
                    this.boxPoint.Update(new Vector2(i, j + 0.5f), 0.01f);
                    this.boxPoint.Draw();
                    this.boxPoint.Update(new Vector2(i + 0.5f, j + 0.5f), 0.01f);
                    this.boxPoint.Draw();
                }
        }

        /// <summary>
        /// The unit cube is scaled to the platform's width and height with depth 1, rotated about Z
        /// by the configured degrees, then translated. Alpha blending is switched on for the box
        /// and put back to opaque afterwards.
        /// </summary>
        protected void DrawPlatformBoundingBox(PlatformConfig config, Color color) {
            Matrix meshWorld =
                Matrix.CreateScale(config.Width, config.Height, 1)
                * Matrix.CreateRotationZ(MathHelper.ToRadians(config.Transforms.Rotation.Z))
                * Matrix.CreateTranslation(config.Transforms.Translation);

            this.GraphicsDevice.BlendState = BlendState.AlphaBlend;
            this.GraphicsDevice.DepthStencilState = DepthStencilState.Default;
            this.PlatformBoudingBox.Draw(meshWorld, Game.ViewMatrix, Game.ProjectionMatrix, color);
            this.GraphicsDevice.BlendState = BlendState.Opaque;
            this.GraphicsDevice.DepthStencilState = DepthStencilState.Default;
        }

        /// <summary>
        /// Shows the given model with its full transform and no tint, marked for primary drawing.
        /// </summary>
        public void MovePreview(MatrixTransforms position, Model model) {
            this.previewObject.PrimaryDraw = true;
            previewObject.color = Vector3.One;
            this.previewObject.model = model;
            this.previewObject.worldMatrix = position.CreateTransform();
            Invalidate();
        }
        /// <summary>
        /// Clears any model and places the default box marker at size 0.5 on the 2D position.
        /// </summary>
        public void MovePreview(Vector2 position) {
            this.previewObject.PrimaryDraw = false;
            this.previewObject.model = null;
            this.previewObject.Update(position, 0.5f);
            Invalidate();
        }

        /// <summary>
        /// Adds both the runtime tile and its config, so drawing and the saved config stay in step;
        /// a level must be loaded.
        /// </summary>
        internal void AddPlatform(PlatformConfig pc) {
            var ptNew = new PlatformTile(Game, pc, false);
            ptNew.ReloadConfig();

            this.ActualLevel.PlatformModels.Add(ptNew);
            this.ActualLevel.Config.Platforms.Add(pc);
            
            Invalidate();
        }

        /// <summary>
        /// Assumes PowerupItems is not null, which DrawActualLevel does check.
        /// </summary>
        internal void AddPoweup(PowerUpConfig pc) {
            var ptNew = new PowerUp(Game, pc, false, 0);
            ptNew.ReloadConfig();

            this.ActualLevel.PowerupItems.Add(ptNew);
            this.ActualLevel.Config.PowerUpConfigs.Add(pc);

            Invalidate();
        }

        internal void AddBackgroundItem(BackgroundItemConfig bic) {
            var bi = new BackgroundItem(this.Game, bic);
            bi.ReloadConfig();

            this.ActualLevel.BackgroundItems.Add(bi);
            this.ActualLevel.Config.BackgroundItems.Add(bic);

            this.Invalidate();
        }

        /// <summary>
        /// Entries are matched by config reference. If no runtime item matches, Remove gets null
        /// and returns false; the removed item is not disposed, unlike platforms and power-ups.
        /// </summary>
        internal void RemoveBackgroundItem(BackgroundItemConfig bic) {
            this.ActualLevel.Config.BackgroundItems.Remove(bic);
            this.ActualLevel.BackgroundItems.Remove(this.ActualLevel.BackgroundItems.Find(bi => bi.Config == bic));

            this.Invalidate();
        }

        /// <summary>
        /// If no tile matches, pt is null and Dispose throws after the config entry has already
        /// been removed.
        /// </summary>
        internal void RemovePlatform(PlatformConfig pc) {
            this.ActualLevel.Config.Platforms.Remove(pc);
            var pt = this.ActualLevel.PlatformModels.Find(bi => bi.Config == pc);
            this.ActualLevel.PlatformModels.Remove(pt);
            pt.Dispose();

            this.Invalidate();
        }

        internal void RemovePowerup(PowerUpConfig pc) {
            this.ActualLevel.Config.PowerUpConfigs.Remove(pc);
            var pt = this.ActualLevel.PowerupItems.Find(bi => bi.Config == pc);
            this.ActualLevel.PowerupItems.Remove(pt);
            pt.Dispose();

            this.Invalidate();
        }

        /// <summary>
        /// Rebuilds the active target's content. The menu is round-tripped through XML in memory,
        /// the manager is disposed and reloaded, and the level is rebuilt from its own config. The
        /// event is then raised without a null check, so a subscriber must be attached.
        /// </summary>
        internal void ReloadContent() {
            switch (this.DrawTarget) {
                case LBCDrawTarget.Menu:
                    //real XML menu is being drawn
                    using (var ms = new MemoryStream()) {
                        this.CustomMenu.SerializeXML(ms);
                        // Rewound so deserialization reads the XML just written from the start.
                        ms.Position = 0;
                        
                        // Disposed only after serializing, since serialization reads the live
                        // menu.
                        this.CustomMenu.Dispose();
                        this.CustomMenu = Menu.DeserializeXML(ms);

                        this.CustomMenu.LoadContent(this.Content);
                    }
                    break;
                case LBCDrawTarget.MenuManager:
                    MenuManager.Current.Dispose();
                    MenuManager.Current.LoadContent(this.Content);
                    break;
                case LBCDrawTarget.Level:
                    this.ActualLevel.Dispose();
                    // The right-hand side is evaluated first, so the new level takes the config
                    // object of the level disposed just above.
                    this.ActualLevel = new Level(this.Game, this.ActualLevel.Config, false);
                    this.ActualLevel.Initialize();
                    this.Game.LoadComponents(this.Content, typeof(DrawableGameComponent));
                    break;
            }

            this.DrawTargetChanged(this, this.DrawTarget);
            this.Invalidate();
        }
    }
}
