/*
 * Covers monster spawning, waypoint walking and turn-based battle. Waypoint builds a tagged
 * waypoint. Battle puts the player at the origin and a rat within reach, with fresh battle
 * statics. UntilPlayerTurn runs frames until the fight reaches the player's move or ends, and the
 * tests then read GameStat.Turn, HP, MP and what was drawn.
 */
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class MonsterTests : World
    {
        static AdvansedWaypoint Waypoint(Vector3 at)
        {
            GameObject way = Thing("Way", at, "AdvansedWaypoint");
            // Every waypoint gets a child named "Cube", as the spawner does below.
            new GameObject("Cube").transform.parent = way.transform;
            return way.AddComponent<AdvansedWaypoint>();
        }

        // A battle scene with the player, and a rat that starts where it can reach the player.
        static Monster Battle(float hp, float z = 1)
        {
            Thing("Player", Vector3.zero, "Player");
            Make<GameStat>("GameStat");
            Make<FlyingNumbers>("Numbers");
            Make<TurnBasedBattle>("Battle", b => b.WeaponID[0] = 3);
            // These static battle settings are set so values from another test do not carry over.
            TurnBasedBattle.AttackModifer = 1;
            TurnBasedBattle.TimerCon = 0;
            return Make<Monster>("Rat", m => { m.HP = hp; m.MonsterName[0] = "Rat"; m.transform.position = new Vector3(0, 0, z); });
        }

        static void UntilPlayerTurn()
        {
            Engine.Frame();
            // Turn 3 is read as the player's move and 0 as no fight. The 100-frame cap makes a
            // stuck fight fail its assertions instead of hanging.
            for (int i = 0; i < 100 && GameStat.Turn != 3 && GameStat.Turn != 0; i++)
            {
                Engine.Frame();
            }
        }

        [Fact]
        public void MonstersSpawnAwayFromThePlayerWithinTheLimitAndWalkTheWaypoints()
        {
            GameObject player = Thing("Player", new Vector3(0, 0, -12), "Player");
            Make<GameStat>("GameStat", g => g.MaxMonstersOnLevel = 1);
            AdvansedWaypoint a = Waypoint(Vector3.zero), b = Waypoint(new Vector3(10, 0, 0));
            a.WaypointToMove_1 = b.gameObject;
            b.WaypointToMove_1 = a.gameObject;
            GameObject prefabs = new GameObject("Prefabs");
            // The template sits under an inactive parent, and tag searches skip inactive objects,
            // so it is never counted.
            prefabs.SetActive(false);
            GameObject rat = Thing("Rat", Vector3.zero, "Monster");
            rat.transform.parent = prefabs.transform;
            rat.AddComponent<Monster>().Speed = 6;
            Respavner spawner = Make<Respavner>("Spawner", r => { r.Monster = rat; r.MinDistance = 5; r.transform.position = new Vector3(0, 0, -10); });
            new GameObject("Cube").transform.parent = spawner.transform;
            // The spawner stands 2 from the player, inside MinDistance 5, so nothing spawns.
            Engine.Frames(5);
            Assert.Empty(GameObject.FindGameObjectsWithTag("Monster"));

            // Now the player is 20 away, so one monster spawns, and MaxMonstersOnLevel 1 keeps it
            // the only one.
            player.transform.position = new Vector3(0, 0, -30);
            Engine.Frames(2);
            Transform monster = GameObject.FindWithTag("Monster").transform;
            bool reachedA = false, thenB = false;
            // Passes once the monster has come within 1.1 of a and later of b, within 400 frames.
            for (int i = 0; i < 400 && !thenB; i++)
            {
                Engine.Frame();
                reachedA |= Vector3.Distance(monster.position, a.transform.position) <= 1.1f;
                thenB = reachedA && Vector3.Distance(monster.position, b.transform.position) <= 1.1f;
            }
            Assert.True(thenB);
            Assert.Single(GameObject.FindGameObjectsWithTag("Monster"));

            monster.SendMessage("TakeDamage", 100);
            Vector3 fell = monster.position;
            Engine.Frames(30);
            // A dead monster stays where it fell.
            Assert.Equal(fell, monster.position);
        }

        [Fact]
        public void UnlinkedWaypointFindsItsFourNearestAndAMissingLinkFallsBackToOneThatIsSet()
        {
            // Made farthest first, so the nearest stand last in the tag list.
            GameObject[] near = new GameObject[4];
            // These are 5, 4, 3 and 2 away from the lone waypoint.
            Vector3[] at = { new Vector3(0, 0, -5), new Vector3(-4, 0, 0), new Vector3(0, 0, 3), new Vector3(2, 0, 0) };
            for (int i = 0; i < 4; i++)
            {
                near[i] = Thing("Near", at[i], "AdvansedWaypoint");
                near[i].AddComponent<BoxCollider>();
            }
            AdvansedWaypoint lone = Waypoint(Vector3.zero);
            AdvansedWaypoint a = Waypoint(new Vector3(100, 50, 0)), b = Waypoint(new Vector3(103, 50, 0));
            // Each of a and b has only one link set, a in slot 2 and b in slot 1. The rat starting
            // at a must use the set link without logging errors.
            a.WaypointToMove_2 = b.gameObject;
            b.WaypointToMove_1 = a.gameObject;
            Make<Monster>("Rat", m => { m.Speed = 6; m.transform.position = a.transform.position; });
            Random.InitState(1);
            Assert.DoesNotContain("Error", Logged(() => Engine.Frames(502)));
            // The lone waypoint's links fill nearest first, at distances 2, 3, 4 and 5.
            Assert.Equal(new[] { near[3], near[2], near[1], near[0] }, new[] { lone.WaypointToMove_1, lone.WaypointToMove_2, lone.WaypointToMove_3, lone.WaypointToMove_4 });
        }

        [Fact]
        public void ScannerSendsTheMonsterToAGroundPointInRange()
        {
            // The floor's top face is at y 0, and the floor is 100 by 100.
            Thing("Floor", new Vector3(0, -0.5f, 0)).AddComponent<BoxCollider>().size = new Vector3(100, 1, 100);
            Monster rat = Make<Monster>("Rat", m =>
            {
                m.Speed = 6;
                m.gameObject.AddComponent<CharacterController>();
                WaypointScanner scanner = m.gameObject.AddComponent<WaypointScanner>();
                scanner.Range = 10;
                scanner.Rooted = true;
            });
            Engine.Frames(120);
            Vector3 at = rat.transform.position;
            // Only the horizontal distance is checked, from 1 to 15 for a Range of 10.
            at.y = 0;
            Assert.InRange(at.magnitude, 1, 15);
        }

        [Fact]
        public void MonsterHitsThenThePlayerAttacksByButton()
        {
            Monster rat = Battle(100);
            UntilPlayerTurn();
            Assert.Equal(3, GameStat.Turn);
            // The monster moves first and takes 5 to 10 HP.
            Assert.InRange(GameStat.PlayerHP, 90, 95);
            Assert.True(Shows(" - " + (100 - GameStat.PlayerHP) + " HP"));
            ClickOn("1. Attack x1");
            Engine.Frames(2);
            Assert.True(Shows(FlyingNumbers.Shown));
            // The flying text is either "miss", which leaves 100 HP, or the damage dealt.
            Assert.Equal(FlyingNumbers.Shown == "miss" ? 100 : 100 - int.Parse(FlyingNumbers.Shown), rat.HP);
            Assert.Equal(1, GameStat.Turn);
        }

        [Fact]
        public void ConcentrateCostsTenManaAndTheKnifeNeedsItsItem()
        {
            Battle(100);
            GameStat.PlayerMP = 20;
            UntilPlayerTurn();
            Assert.False(Shows("3. Knife"));
            ClickOn("2. Concentrate");
            Engine.Frames(2);
            // Concentrate costs 10 MP, turns the attack label to x2 and hides itself.
            Assert.Equal(10, GameStat.PlayerMP);
            Assert.True(Shows("1. Attack x2"));
            Assert.False(Shows("2. Concentrate"));
            // The knife appears only once item 3, the battle's WeaponID[0], is owned.
            GameStat.Item[3] = 1;
            Engine.Frame();
            Assert.True(Shows("3. Knife"));
        }

        [Fact]
        public void MonsterThatWalksUpOpensTheBattleAndKeysFightItUntilItDies()
        {
            Monster rat = Battle(30, 8);
            rat.Speed = 6;
            Thing("Way", Vector3.zero, "AdvansedWaypoint");
            GameStat.PlayerHP = 1000;
            Engine.Frames(30);
            // Starting 8 away, the rat has not started a fight after 30 frames; within 90 more it
            // announces its attack.
            Assert.Equal(0, GameStat.Turn);
            Engine.Frames(90);
            Assert.True(Shows("Rat " + UMLang.AttackYou));
            for (int i = 0; i < 3000 && rat.HP > 0; i++)
            {
                if (GameStat.Turn == 3)
                {
                    // Keys 1 and 3 alternate on the player's turns until the rat's 30 HP run out.
                    Engine.Tap(i % 2 == 0 ? KeyCode.Alpha1 : KeyCode.Alpha3);
                }
                Engine.Frame();
            }
            Assert.True(rat.HP <= 0);
            Assert.Equal(0, GameStat.Turn);
            Assert.True(GameStat.PlayerHP < 1000);
        }

        [Fact]
        public void FightEndsWhenThePlayerWouldDieAndTheMonsterDoesNotStartItAgain()
        {
            Battle(30);
            GameStat.PlayerHP = 10;
            UntilPlayerTurn();
            Assert.Equal(0, GameStat.Turn);
            // At 10 HP the monster's hit would kill, so the fight ends with the player at 0 to 5
            // HP. After 120 more frames the rat has not started it again.
            Assert.InRange(GameStat.PlayerHP, 0, 5);
            Engine.Frames(120);
            Assert.Equal(0, GameStat.Turn);
        }
    }
}
