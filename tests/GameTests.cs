/*
 * Runs xUnit tests against the game's own classes. A level configuration is saved to XML and
 * loaded back. The model collector is looked up and saved. A small waypoint graph is built and
 * checked with Dijkstra and with node removal. Screen and world positions are converted both ways
 * through the matrices of an 800 by 480 game. The assembly-wide attribute makes xUnit run test
 * collections one at a time, because these tests and LibraryTests set the process-wide working
 * folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using BrariTro.Episode1;
using BrariTro.Episode1.Components.Particles.ParticleSystems;
using BrariTro.Episode1.Configuration;
using BrariTro.Episode1.Controller.AI;
using BrariTro.Episode1.Levels;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Xunit;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace BrariTro.Tests
{
    public class GameTests
    {
        static GameTests()
        {
            // The game reads its data relative to the working folder, as in the builder's.
            Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
        }

        /// <summary>
        /// Each call makes a new folder named by a fresh GUID, so files written by different tests
        /// never collide. The folder is not deleted afterwards.
        /// </summary>
        private static string TempFile(string name)
        {
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(dir);
            return Path.Combine(dir, name);
        }

        /// <summary>
        /// The aspect ratio given here, 800 / 480 ≈ 1.667, matches the device size.
        /// ScreenAndWorldPositionsAgree relies on that match when it expects the world origin at
        /// the screen centre (400, 240).
        /// </summary>
        private static GameBrariTro NewGame()
        {
            var game = new GameBrariTro(new GraphicsDevice(800, 480));
            game.InitializeMatrices(800f / 480f);
            return game;
        }

        [Fact]
        public void LevelConfigSurvivesSaveAndLoad()
        {
            // Every list holds exactly one entry, so the loaded copy can be checked with Single,
            // which also fails if the load duplicated or dropped an entry.
            var config = new LevelConfig()
            {
                BackgroundPath = "skycastle",
                MusicPath = "music",
                Fluid = new FluidDeathConfig() { TexturePaths = new List<TextureItem>() { new TextureItem() { Path = "water" } }, WaterPath = "lava" },
                Platforms = new List<PlatformConfig>() { new PlatformConfig() { Name = "p1", Width = 2f, Height = 0.5f, ModelPath = "Models/platform_grass" } },
                PowerUpConfigs = new List<PowerUpConfig>() { new PowerUpConfig() { ModelPath = "Models/powerup_star" } },
                BackgroundItems = new List<BackgroundItemConfig>() { new BackgroundItemConfig() { ModelPath = "Models/tree" } },
                Respawns = new List<Vector2>() { new Vector2(1f, 2f) },
                Particles = new List<ParticleEffectGenerator>() { new ParticleEffectGenerator() { Position = new Vector3(3f, 4f, 5f) } }
            };
            // Transforms are set after the initializer, and the assertions after reloading show
            // that both vectors are written to the file and read back unchanged.
            config.Platforms[0].Transforms.Translation = new Vector3(1.5f, -2f, 0.25f);
            config.Platforms[0].Transforms.Rotation = new Vector3(0f, 0f, 30f);
            string file = TempFile("level.xml");

            config.SaveLevel(file);
            Level level = LevelConfig.LoadLevel(file, NewGame(), false);

            LevelConfig read = level.Config;
            Assert.Equal("skycastle", read.BackgroundPath);
            Assert.Equal("music", read.MusicPath);
            Assert.Equal("water", read.Fluid.TexturePaths.Single().Path);
            Assert.Equal("lava", read.Fluid.WaterPath);
            PlatformConfig platform = read.Platforms.Single();
            // Comparing two object arrays checks all four values in one assertion. The floats are
            // boxed and compared with Equals, so 2f and 0.5f must come back exactly.
            Assert.Equal(new object[] { "p1", 2f, 0.5f, "Models/platform_grass" }, new object[] { platform.Name, platform.Width, platform.Height, platform.ModelPath });
            Assert.Equal(new Vector3(1.5f, -2f, 0.25f), platform.Transforms.Translation);
            Assert.Equal(new Vector3(0f, 0f, 30f), platform.Transforms.Rotation);
            Assert.Equal("Models/powerup_star", read.PowerUpConfigs.Single().ModelPath);
            Assert.Equal("Models/tree", read.BackgroundItems.Single().ModelPath);
            Assert.Equal(new Vector2(1f, 2f), read.Respawns.Single());
            Assert.Equal(new Vector3(3f, 4f, 5f), read.Particles.Single().Position);
            // Beyond the configuration itself, the loaded level must have built one platform
            // model, one power-up item and one background item from the single entry in each list.
            Assert.Single(level.PlatformModels);
            Assert.Single(level.PowerupItems);
            Assert.Single(level.BackgroundItems);
        }

        [Fact]
        public void ModelCollectorFindsPresetsAndSavesThem()
        {
            // The collector is read from the game's own path, found through the working folder set
            // in the static constructor. Asking for a name that is not there throws
            // InvalidOperationException rather than giving null.
            ModelCollector collector = ModelCollector.Deserialize(GameBrariTro.ModelCollectorPath);
            Assert.Equal("Models/character", collector["character_default"].Param);
            Assert.Throws<InvalidOperationException>(() => collector["nobody"]);

            collector.Add(new ModelPreset() { PresetType = ModelPresetType.Level, ModelName = "level1", Param = "Levels/level1.xml", Textures = new List<TextureItem>() });
            string file = TempFile("collector.xml");
            collector.SaveXML(file);

            ModelCollector read = ModelCollector.Deserialize(file);
            // A count of 2 after one Add means the shipped file holds exactly one preset besides
            // the added level.
            Assert.Equal(2, read.Count);
            Assert.Equal(ModelPresetType.Level, read["level1"].PresetType);
            Assert.Equal("Levels/level1.xml", read["level1"].Param);
        }

        /// <summary>
        /// Positions are final only after a moves to (0, -3). The distances are then a–b = √17 ≈
        /// 4.12, b–c = √2 ≈ 1.41 and a–c = √13 ≈ 3.61.
        /// </summary>
        private static Waypoints Graph()
        {
            // a - b - c, and a long way a - c; d is alone.
            var w = new Waypoints();
            foreach (var n in new[] { new WPNode() { Name = "a", Position = new Vector2(0, 0) }, new WPNode() { Name = "b", Position = new Vector2(1, 1) },
                new WPNode() { Name = "c", Position = new Vector2(2, 0) }, new WPNode() { Name = "d", Position = new Vector2(5, 5) } })
                w.AllWaypoints.Add(n.Name, n);
            // Adds each node to the other's siblings, so the link can be walked both ways.
            Action<string, string> link = (x, y) => { w.AllWaypoints[x].Siblings.Add(w.AllWaypoints[y]); w.AllWaypoints[y].Siblings.Add(w.AllWaypoints[x]); };
            link("a", "b");
            link("b", "c");
            // One-way link: c does not get a as a sibling, so the short way exists only from a.
            w.AllWaypoints["a"].Siblings.Add(w.AllWaypoints["c"]);
            w.AllWaypoints["a"].Position = new Vector2(0, -3);
            return w;
        }

        [Fact]
        public void DijkstraSetsShortestPathPredecessors()
        {
            Waypoints w = Graph();
            // Gives the unreachable node d a stale predecessor, so the test can check that
            // Dijkstra clears predecessors it cannot reach again.
            w.AllWaypoints["d"].DijkstraPredcessor = w.AllWaypoints["a"];

            // From b, both a and c are direct neighbours, so b becomes the predecessor of each.
            // The source itself gets none.
            w.Dijkstra(w.AllWaypoints["b"]);

            Assert.Null(w.AllWaypoints["b"].DijkstraPredcessor);
            Assert.Same(w.AllWaypoints["b"], w.AllWaypoints["a"].DijkstraPredcessor);
            Assert.Same(w.AllWaypoints["b"], w.AllWaypoints["c"].DijkstraPredcessor);
            Assert.Null(w.AllWaypoints["d"].DijkstraPredcessor);

            // From a, the link a - c is shorter than a - b - c.
            w.Dijkstra(w.AllWaypoints["a"]);
            // Reaching c directly costs about 3.61, against 4.12 + 1.41 ≈ 5.54 by way of b, so c's
            // predecessor changes from b to a.
            Assert.Same(w.AllWaypoints["a"], w.AllWaypoints["c"].DijkstraPredcessor);
        }

        [Fact]
        public void RemovingAWaypointUnlinksIt()
        {
            Waypoints w = Graph();
            WPNode b = w.AllWaypoints["b"];

            w.Remove("b");
            // Removing a name that is not in the graph must not throw. The test would fail on an
            // exception here.
            w.Remove("nothing");

            Assert.False(w.AllWaypoints.ContainsKey("b"));
            Assert.DoesNotContain(b, w.AllWaypoints["a"].Siblings);
            Assert.DoesNotContain(b, w.AllWaypoints["c"].Siblings);
            // Only links to the removed node go, so a's one-way link to c survives.
            Assert.Contains(w.AllWaypoints["c"], w.AllWaypoints["a"].Siblings);
        }

        [Fact]
        public void ScreenAndWorldPositionsAgree()
        {
            GameBrariTro game = NewGame();

            // The world origin lands at the centre of the 800 by 480 screen, checked to two
            // decimal places.
            Vector2 centre = game.WorldToScreenPosition(Vector3.Zero);
            Assert.Equal(400f, centre.X, 2);
            Assert.Equal(240f, centre.Y, 2);

            // The screen point comes back on the plane z = 0. (600, 100) lies right of and above
            // the centre, since screen y grows downwards, so world x and y are both positive.
            Vector3 world = game.ScreenToWorldPosition(new Vector2(600f, 100f));
            Assert.Equal(0f, world.Z, 3);
            Assert.True(world.X > 0 && world.Y > 0);
            Vector2 back = game.WorldToScreenPosition(world);
            Assert.Equal(600f, back.X, 2);
            Assert.Equal(100f, back.Y, 2);

            // The default camera shows about 7 units from the top edge to the bottom one.
            Vector3 top = game.ScreenToWorldPosition(new Vector2(400f, 0f));
            // The top edge lies about 3.5 units above the origin, which is half of the roughly 7
            // units the camera shows.
            Assert.InRange(top.Y, 3.3f, 3.7f);
        }
    }
}
