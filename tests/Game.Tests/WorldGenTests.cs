/*
 * Checks procedural layout and player-tracking scenery. Tile prefabs are 10 units wide, so Tiles
 * reads the generated map as grid cells. Match checks that neighbouring tiles share a side tag,
 * and the tests check that generation follows the player far out along x. The other tests cover a
 * seeded random placement that must repeat and use each place once, regions by box or height that
 * set fog and sky and call a listener on each entry, objects that track the player, and a carousel
 * that rotates items between three slots.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class WorldGenTests : World
    {
        /// <summary>
        /// Counts each Entered message that a RegionControl sends to its ObjectToCall.
        /// </summary>
        public class Listener : MonoBehaviour
        {
            public int Calls;

            void Entered()
            {
                Calls++;
            }
        }

        /// <summary>
        /// Each call creates a new inactive Prefabs root. The returned object is therefore inactive
        /// in the hierarchy and works only as a template.
        /// </summary>
        static GameObject Prefab(string name)
        {
            GameObject prefabs = new GameObject("Prefabs");
            prefabs.SetActive(false);
            GameObject prefab = new GameObject(name);
            prefab.transform.parent = prefabs.transform;
            return prefab;
        }

        /// <summary>
        /// The scale of 10 matches the division by 10 in Tiles. All four sides get the same
        /// comma-separated tags for both what the tile has and what it accepts.
        /// </summary>
        static GameObject Tile(string name, string sides)
        {
            GameObject tile = Prefab(name);
            tile.transform.localScale = new Vector3(10, 1, 10);
            tile.AddComponent<MeshRenderer>();
            ObjectInfo info = tile.AddComponent<ObjectInfo>();
            for (int i = 0; i < 4; i++)
            {
                info.OwnSidesUpDownLeftRight[i] = info.ConnectWithUpDownLeftRight[i] = sides;
            }
            return tile;
        }

        /// <summary>
        /// Maps each active ObjectInfo to a grid cell by flooring x / 10 and z / 10, so (35, 0, 25)
        /// becomes (3, 2). Tiles at y -500 or lower are left out. Dictionary.Add throws if two
        /// tiles land in one cell, so every call also checks that cells are not shared.
        /// </summary>
        static Dictionary<(int, int), ObjectInfo> Tiles()
        {
            Dictionary<(int, int), ObjectInfo> tiles = new Dictionary<(int, int), ObjectInfo>();
            foreach (ObjectInfo t in (ObjectInfo[])Object.FindObjectsOfType(typeof(ObjectInfo)))
            {
                Vector3 p = t.transform.position;
                if (p.y > -500)
                {
                    tiles.Add((Mathf.FloorToInt(p.x / 10), Mathf.FloorToInt(p.z / 10)), t);
                }
            }
            return tiles;
        }

        /// <summary>
        /// Only side 0 is compared. For example, own "g,w" against accepted "w" matches, but "g"
        /// against "w" does not. A missing neighbour always passes.
        /// </summary>
        static bool Match(ObjectInfo a, ObjectInfo b)
        {
            return b == null || a.OwnSidesUpDownLeftRight[0].Split(',').Intersect(b.ConnectWithUpDownLeftRight[0].Split(',')).Any();
        }

        [Fact]
        public void TilesFillAroundThePlayerWithMatchingSidesAndTheFilledLineHolds()
        {
            GameObject player = Thing("Player", Vector3.zero, "Player");
            GenCollection set = Make<GenCollection>("Tiles", c => { c.TileObjects[0] = Tile("Grass", "g"); c.TileObjects[1] = Tile("Water", "w"); });
            GameObject maze = new GameObject("Maze");
            // The maze stays inactive while LevelGenerate and PreGenObject are set up, so both
            // have their fields set when it is activated.
            maze.SetActive(false);
            maze.AddComponent<LevelGenerate>().GenCollection = set.gameObject;
            PreGenObject road = maze.AddComponent<PreGenObject>();
            road.GenObject = Tile("Road", "g,w");
            road.CoordinateX = 3;
            road.CoordinateZ = 2;
            road.FillAllXLine = true;
            maze.SetActive(true);
            Engine.Frame();
            // After one frame only the player's cell (0, 0) and the pre-generated road at (3, 2)
            // exist.
            Assert.Equal(new[] { (0, 0), (3, 2) }, Tiles().Keys.OrderBy(k => k));
            Engine.Frames(40);

            Dictionary<(int, int), ObjectInfo> tiles = Tiles();
            Assert.True(tiles.Count > 150, "tiles: " + tiles.Count);
            Assert.True(tiles.ContainsKey((0, 0)));
            // Cell (3, 2) is expected to be centred at 3 * 10 + 5 = 35 and 2 * 10 + 5 = 25.
            Assert.Equal(new Vector3(35, 0, 25), tiles[(3, 2)].transform.position);
            foreach (KeyValuePair<(int, int), ObjectInfo> t in tiles)
            {
                (int x, int z) = t.Key;
                // FillAllXLine is expected to make every generated tile with x = 3 a Road clone.
                Assert.True(x != 3 || t.Value.name == "Road(Clone)", "line at " + t.Key);
                // Only the right and upper neighbours are checked, which covers each adjacent pair
                // exactly once.
                Assert.True(Match(t.Value, tiles.GetValueOrDefault((x + 1, z))) && Match(t.Value, tiles.GetValueOrDefault((x, z + 1))), "sides at " + t.Key);
            }

            player.transform.position = new Vector3(400, 0, 0);
            Engine.Frames(10);
            Assert.Contains(Tiles().Keys, k => k.Item1 > 35);
            // The player steps 100 units per frame out to x = 15000. The map must then reach past
            // cell 1480, so generation keeps following a fast-moving player.
            for (int x = 500; x <= 15000; x += 100)
            {
                player.transform.position = new Vector3(x, 0, 0);
                Engine.Frame();
            }
            Assert.Contains(Tiles().Keys, k => k.Item1 > 1480);
        }

        [Fact]
        public void SameSeedGivesTheSameLayoutWithEachObjectInItsOwnPlace()
        {
            // GenLvlSeed runs before both layouts, so they share a seed and must place their
            // objects identically.
            GameStat.GenLvlSeed();
            ObjectAtRandPlace first = Layout(), second = Layout();
            Engine.Frame();
            Assert.Equal(first.PossibleObjects.Select(o => o.transform.position), second.PossibleObjects.Select(o => o.transform.position));
            // With four objects and three places, the first object stays at height 9. The other
            // three take x = 0, 5 and 10, each exactly once.
            Assert.Equal(new float[] { 0, 5, 10 }, first.PossibleObjects.Skip(1).Select(o => o.transform.position.x).OrderBy(x => x));
            Assert.Equal(9, first.PossibleObjects[0].transform.position.y);

            // Thirty places and thirty objects: sorted x values must equal the places' x values,
            // so no place is used twice.
            GameObject[] places = Enumerable.Range(0, 30).Select(i => Thing("P", new Vector3(i, 0, 0))).ToArray();
            ObjectAtRandPlace wide = Make<ObjectAtRandPlace>("Wide", l => { l.PossiblePlaces = places; l.PossibleObjects = places.Select(p => Thing("O", Vector3.up)).ToArray(); });
            Engine.Frame();
            Assert.Equal(places.Select(p => p.transform.position.x), wide.PossibleObjects.Select(o => o.transform.position.x).OrderBy(x => x));
        }

        static ObjectAtRandPlace Layout()
        {
            return Make<ObjectAtRandPlace>("Layout", l =>
            {
                l.PossiblePlaces = new[] { Thing("P", Vector3.zero), Thing("P", new Vector3(5, 0, 0)), Thing("P", new Vector3(10, 0, 0)) };
                l.PossibleObjects = new[] { Thing("Extra", Vector3.up * 9), Thing("A", Vector3.up * 9), Thing("B", Vector3.up * 9), Thing("C", Vector3.up * 9) };
            });
        }

        [Fact]
        public void RegionSetsFogAndSkyAndCallsOnEachEntry()
        {
            RenderSettings.fog = false;
            GameObject player = Thing("Player", new Vector3(20, 0, 0), "Player");
            new GameObject("GameStat").AddComponent<GameStat>();
            Listener listener = new GameObject("Listener").AddComponent<Listener>();
            GameObject only = new GameObject("RegionOnly");
            Material sky = new Material();
            // The 10-unit box is centred on the origin. At x = 20 the player is outside it. At the
            // origin the player is inside, and DarkDungeon turns fog on with fogEndDistance 10,
            // tints the sky black, shows RegionOnly, sets RegionName and calls the listener once.
            Make<RegionControl>("Crypt", r =>
            {
                r.gameObject.AddComponent<BoxCollider>().size = new Vector3(10, 10, 10);
                r.RegionType = RegionControl.Type.DarkDungeon;
                r.RegionName = "Crypt";
                r.Sky = sky;
                r.ObjectToCall = listener.gameObject;
                r.CallText = "Entered";
                r.RegionOnly = only;
            });
            Engine.Frame();
            Assert.False(only.activeSelf);
            Assert.False(RenderSettings.fog);

            player.transform.position = Vector3.zero;
            Engine.Frames(3);
            Assert.True(only.activeSelf);
            Assert.True(RenderSettings.fog);
            Assert.Equal(10, RenderSettings.fogEndDistance);
            Assert.Equal(Color.black, sky.GetColor("_Tint"));
            Assert.Equal("Crypt", GameStat.RegionName);
            Assert.Equal(1, listener.Calls);

            // z = 6 is past the box's half size of 5, so leaving hides RegionOnly again. Coming
            // back calls the listener a second time.
            player.transform.position = new Vector3(0, 0, 6);
            Engine.Frame();
            Assert.False(only.activeSelf);
            player.transform.position = Vector3.zero;
            Engine.Frame();
            Assert.Equal(2, listener.Calls);
        }

        [Fact]
        public void HeightRegionDetectOnlyNamesAndCallsWithoutFog()
        {
            RenderSettings.fog = false;
            GameObject player = Thing("Player", new Vector3(0, 5, 0), "Player");
            new GameObject("GameStat").AddComponent<GameStat>();
            Listener listener = new GameObject("Listener").AddComponent<Listener>();
            // The height range is -10 to 0. At y = 5 the player is outside it. At y = -3 the
            // player is inside, and DetectOnly sets the name and calls the listener but leaves fog
            // off.
            Make<RegionControl>("Cave", r =>
            {
                r.RegionMode = RegionControl.ModeR.YRange;
                r.YRange = new Vector2(-10, 0);
                r.RegionType = RegionControl.Type.DetectOnly;
                r.RegionName = "Cave";
                r.ObjectToCall = listener.gameObject;
                r.CallText = "Entered";
            });
            Engine.Frame();
            Assert.Equal(0, listener.Calls);
            player.transform.position = new Vector3(0, -3, 0);
            Engine.Frames(2);
            Assert.Equal("Cave", GameStat.RegionName);
            Assert.False(RenderSettings.fog);
            Assert.Equal(1, listener.Calls);
        }

        [Fact]
        public void SceneryFollowsThePlayerAndMoves()
        {
            GameObject player = Thing("Player", new Vector3(30, 0, 0), "Player");
            Thing("Camera", Vector3.zero, "MainCamera").AddComponent<Camera>();
            new GameObject("GameStat").AddComponent<GameStat>();
            GameObject roof = Thing("Roof", Vector3.zero);
            MeshRenderer tiles = Thing("RoofTiles", Vector3.zero).AddComponent<MeshRenderer>();
            tiles.transform.parent = roof.transform;
            roof.AddComponent<HidingRoof>();
            GameObject fence = Thing("Fence", new Vector3(35, 0, 4));
            fence.AddComponent<Lock>();
            GameObject arrow = Thing("Arrow", Vector3.zero);
            Compass compass = Make<Compass>("Compass", c => c.Arrow = arrow);
            TipSign sign = Make<TipSign>("Sign");
            SimpleMoving popup = Make<SimpleMoving>("Popup", m => { m.Move = Motion.Popup; m.RotateAroundSpeed = 5; m.transform.position = Vector3.up * 2; });
            // With the player at x = 30 the roof tiles stay rendered, and the arrow stays hidden
            // until the compass gets a target.
            Engine.Frames(12);
            Assert.True(tiles.enabled);
            Assert.False(arrow.activeSelf);

            // After the player moves from x = 30 to 5, the roof tiles are disabled and the fence
            // shifts by the same -25 on x, from 35 to 10, with z unchanged. The compass arrow
            // points along +x toward the target at x = 10. The sign's yaw is expected at 30 and
            // the popup back at height 2.
            player.transform.position = new Vector3(5, 0, 0);
            compass.SendMessage("Init", Thing("Target", new Vector3(10, 0, 0)));
            Engine.Frames(48);
            Assert.False(tiles.enabled);
            Assert.Equal(new Vector3(10, 0, 4), fence.transform.position);
            Assert.True(Vector3.Angle(arrow.transform.forward, Vector3.right) < 5);
            Assert.Equal(30, sign.transform.eulerAngles.y, 0);
            Assert.Equal(2, popup.transform.position.y, 1);
        }

        [Fact]
        public void CarouselShowsTheCurrentItemBetweenItsNeighbours()
        {
            GameObject info = new GameObject("Info");
            Carousel carousel = Make<Carousel>("Carousel", c =>
            {
                // Slots are Front at the origin, Next at +x and Previous at -x. After start, Axe
                // sits in Next and Bow is hidden.
                c.Places = new[] { Thing("Front", Vector3.zero), Thing("Next", Vector3.right), Thing("Previous", Vector3.left) };
                c.Items[0] = Prefab("Sword");
                c.Items[1] = Prefab("Axe");
                c.Items[2] = Prefab("Bow");
                c.DependentItems[1] = info;
            });
            Engine.Frame();
            GameObject[] shown = carousel.GeneratedItems;
            Assert.Equal(Vector3.right, shown[1].transform.position);
            Assert.False(shown[2].activeSelf);

            // Change 1 shifts the items by one slot. Axe moves to Front, Bow to Next and is shown,
            // and Sword to Previous. DependentItems[1] is activated with Axe in front.
            carousel.SendMessage("Change", 1);
            Engine.Frame();
            Assert.Equal(Vector3.zero, shown[1].transform.position);
            Assert.Equal(Vector3.right, shown[2].transform.position);
            Assert.Equal(Vector3.left, shown[0].transform.position);
            Assert.True(shown[2].activeSelf);
            Assert.True(info.activeSelf);
        }
    }
}
