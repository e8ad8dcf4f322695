/*
 * Checks scene-level components, each driven by static GameStat fields or PlayerPrefs and observed
 * after a number of engine frames. The components are: objects shown or hidden by quest state,
 * role and platform; warps and dialogue replies that load levels and place the player at a
 * numbered exit; spawning the player prefab; a teleport and a seated cut scene started by
 * ConvState codes; inventory taps that heal or restore mana; and the clock with a building
 * upgrade. Static fields such as AnimatedInteractions.Player, ClickToObject.ExeptionRect and TimeC
 * settings are set first so earlier tests cannot leak into them.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

namespace Game.Tests
{
    public class SceneTests : World
    {
        GameObject player;

        /// <summary>
        /// Builds a player with a CharacterController and a GameStat. It is called directly, or
        /// from a sceneLoaded handler, so that each loaded level has both.
        /// </summary>
        void Player()
        {
            player = Thing("Player", Vector3.zero, "Player");
            player.AddComponent<CharacterController>();
            new GameObject("GameStat").AddComponent<GameStat>();
        }

        [Fact]
        public void ObjectsFollowQuestStateRoleAndPlatform()
        {
            // The role and TargetPlatform 3 are set before the conditional objects are made, so
            // those objects see them.
            PlayerPrefs.SetInt("PlayerRole", 1);
            Make<GameStat>("GameStat", g => g.TargetPlatform = 3);
            GameObject door = new GameObject("Door");
            GameObject sign = new GameObject("Sign");
            GameObject lamp = new GameObject("Lamp");
            // door keeps the default QuestLogic and sign uses ShowIfQuestStateSame, both against
            // state 2 of side quest 4. At state 2 both show. At state 3 only door stays, so the
            // default logic does not hide door when the state moves past 2.
            Make<QuestDependentObject>("By side quest", q =>
            {
                q.QuestType = QuestDependentObject.QuestS.SideQuests;
                q.QuestID = 4;
                q.QuestObjects[0].Object = door;
                q.QuestObjects[0].QuestIDState = 2;
                q.QuestObjects[1].Object = sign;
                q.QuestObjects[1].QuestIDState = 2;
                q.QuestObjects[1].QuestLogic = QuestDependentObject.QuestL.ShowIfQuestStateSame;
            });
            // With PlayerRole 1 in PlayerPrefs, the object made with PlayerRole 1 is expected to
            // be inactive.
            GameObject civilian = Make<HideOnCondition>("Civilian only", h => h.PlayerRole = 1).gameObject;
            Make<HideOnCondition>("By main quest", h =>
            {
                // lamp follows main quest 2 against StateOfQuest 1: active while the state is 1
                // and hidden once it becomes 2.
                h.CheckValue = HideOnCondition.ChO.MainQuest;
                h.Quest = 2;
                h.StateOfQuest = 1;
                h.Object = lamp;
            });
            // With TargetPlatform 3 the WebAll = false object is expected to be destroyed, and the
            // GooglePlay = false object kept. The == null checks rely on Unity's destroyed-object
            // equality.
            GameObject notWeb = Make<PlatformDependent>("Not on the web", p => p.WebAll = false).gameObject;
            GameObject notPhone = Make<PlatformDependent>("Not on phones", p => p.GooglePlay = false).gameObject;
            GameStat.sideQuest[4] = 2;
            GameStat.mainQuest[2] = 1;
            Engine.Frame();
            Assert.True(door.activeSelf && sign.activeSelf && lamp.activeSelf);
            Assert.False(civilian.activeSelf);
            Assert.True(notWeb == null);
            Assert.False(notPhone == null);

            GameStat.sideQuest[4] = 3;
            GameStat.mainQuest[2] = 2;
            Engine.Frames(21);
            Assert.True(door.activeSelf);
            Assert.False(sign.activeSelf || lamp.activeSelf);
        }

        [Fact]
        public void WarpZoneLoadsItsLevelAndPlacesThePlayerOnlyOnThatArrival()
        {
            // Every load rebuilds the level. Street gets its gate at exit 1, (-5, 0, 12), and a
            // warp to Yard at (0, 0, 10). Yard gets its gate at exit 2, (7, 0, 3), and a warp back
            // to Street at (7, 0, 16).
            SceneManager.sceneLoaded += (scene, mode) =>
            {
                Player();
                bool street = scene.name == "Street";
                Thing("Eye", Vector3.up, "MainCamera").AddComponent<Camera>();
                Make<Connector>("Connector", c => c.ExitFromPrevLocation[street ? 1 : 2] = Thing("Gate", street ? new Vector3(-5, 0, 12) : new Vector3(7, 0, 3)));
                Make<WarpZone>("Warp", w =>
                {
                    w.LevelToLoad = street ? "Yard" : "Street";
                    w.EntrNo = 2;
                }).transform.position = street ? new Vector3(0, 0, 10) : new Vector3(7, 0, 16);
                Make<ReplyAndAnswers>("Reply", r =>
                {
                    r.StartThisReply = 100;
                    r.ButtonName_1 = new[] { "Out", "Наружу" };
                    r.DoAfter_1 = DoOn.LoadLevel;
                    r.MoveToLocation[0] = "Street";
                    r.MoveToLocationDoorID[0] = 1;
                });
            };
            SceneManager.LoadScene("Street");
            Engine.Frames(3);
            // The player is moved next to the Street warp at (0, 0, 10). The test then expects
            // Yard to load, with the player at (7, 0, 16).
            player.transform.position = new Vector3(0, 0, 9);
            Engine.Frames(3);
            Assert.Equal("Yard", SceneManager.GetActiveScene().name);
            Assert.Equal(new Vector3(7, 0, 16), player.transform.position);

            // ConvState 100 matches StartThisReply. Tapping Alpha1 takes the first button, whose
            // DoAfter_1 is LoadLevel to Street door 1, so the player lands on the Street gate at
            // (-5, 0, 12).
            GameStat.ConvState = 100;
            Engine.Tap(KeyCode.Alpha1);
            Engine.Frames(3);
            Assert.Equal("Street", SceneManager.GetActiveScene().name);
            Assert.Equal(new Vector3(-5, 0, 12), player.transform.position);
        }

        [Fact]
        public void SpawnedPlayerIsPutAtTheDoor()
        {
            // The prefab's inactive parent keeps the template out of FindWithTag, which only finds
            // active objects. The object found must therefore be the copy the Connector spawned at
            // exit 1, the hatch.
            GameObject shelf = new GameObject("Prefabs");
            shelf.SetActive(false);
            GameObject prefab = Thing("Player", Vector3.zero, "Player");
            prefab.AddComponent<CharacterController>();
            prefab.transform.parent = shelf.transform;
            GameStat.LastEnteredDoor = 1;
            Make<Connector>("Connector", c =>
            {
                c.PlayerPrefab = prefab;
                c.ExitFromPrevLocation[1] = Thing("Hatch", new Vector3(4, 0, 4));
            });
            GameObject spawned = GameObject.FindWithTag("Player");
            Assert.NotNull(spawned);
            Assert.Equal(new Vector3(4, 0, 4), spawned.transform.position);
        }

        [Fact]
        public void CodesTeleportAndACutSceneHoldsThePlayer()
        {
            Player();
            // Player is static, so it is cleared here and cannot point at a player from an earlier
            // test.
            AnimatedInteractions.Player = null;
            Make<PlayerRandomTeleport>("Teleport", t =>
            {
                t.StartOnConvState = 31;
                t.TeleportTo[0] = Thing("Spot", new Vector3(3, 0, 3)).transform;
            });
            AnimatedInteractions chair = Make<AnimatedInteractions>("Chair", a =>
            {
                a.ActiveIfConversationState = 32;
                a.AnimationValue = 2;
            });
            Thing("Seat", new Vector3(6, 0, 6)).transform.parent = chair.transform;
            Engine.Frames(2);
            // Code 31 moves the player to the only teleport spot, (3, 0, 3), and sets ConvState
            // back to 0.
            GameStat.ConvState = 31;
            Engine.Frame();
            Assert.Equal(new Vector3(3, 0, 3), player.transform.position);
            Assert.Equal(0, GameStat.ConvState);

            // Code 32 seats the player on the chair's child at (6, 0, 6), disables the
            // CharacterController and sets Connector.AnimationValue to 2. ConvState 0 restores
            // both.
            GameStat.ConvState = 32;
            Engine.Frame();
            Assert.Equal(new Vector3(6, 0, 6), player.transform.position);
            Assert.False(player.GetComponent<CharacterController>().enabled);
            Assert.Equal(2, Connector.AnimationValue);
            GameStat.ConvState = 0;
            Engine.Frame();
            Assert.True(player.GetComponent<CharacterController>().enabled);
            Assert.Equal(0, Connector.AnimationValue);
        }

        [Fact]
        public void TappedInventoryButtonsHealUpToMaxOrRestoreMana()
        {
            Player();
            ClickToObject.ExeptionRect = new Rect[2];
            Thing("Camera", new Vector3(0, 5, 0), "MainCamera").AddComponent<Camera>();
            Make<ClickToObject>("Taps");
            GameObject potion = Thing("Potion", new Vector3(0, 5, 2));
            potion.AddComponent<BoxCollider>();
            Click3DHandler button = potion.AddComponent<Click3DHandler>();
            button.CallObject = Make<Connector>("Connector").gameObject;
            button.CallFunction = "SetPressedItemInInventory";
            GameStat.PlayerHP = 60;
            GameStat.PlayerMP = 10;
            GameStat.Item[20] = 1;
            GameStat.Item[21] = 1;
            GameStat.Item[22] = 1;
            // Press sets AddVal before tapping, so one button serves items 20, 21 and 22.
            void Press(int item)
            {
                button.AddVal = item;
                Tap(960, 540);
                Engine.Frame();
            }
            Press(20);
            // The first use of item 20 raises HP from 60 to 85 and uses it up. After the rest, HP
            // is held at 100, MP has gone from 10 to 60 and item 21 is used up.
            Assert.Equal(new[] { 85f, 0f }, new[] { GameStat.PlayerHP, GameStat.Item[20] });
            Press(20);
            Press(21);
            Press(22);
            Assert.Equal(100f, GameStat.PlayerHP);
            Assert.Equal(60f, GameStat.PlayerMP);
            Assert.Equal(0, GameStat.Item[21]);
        }

        [Fact]
        public void ClockRunsPausesInConversationAndAnUpgradeFastForwards()
        {
            // Static clock settings are reset first so values from other tests cannot speed up or
            // pause this clock.
            TimeC.TimeSpeedup = 0;
            TimeC.PausedAtStart = false;
            RenderSettings.sun = new GameObject("Sun").AddComponent<Light>();
            // Starting at hour 23 with CurMins 59, the next minute rolls over to hour 0 of Day 2
            // within six frames, and the sun intensity is expected to be 0.1.
            GameStat.CurMins = 59;
            Make<TimeC>("Clock", t =>
            {
                t.StartTime = 23;
                t.SecondsInOneMinute = 0.05f;
            });
            GameObject hut = new GameObject("Hut");
            GameObject house = new GameObject("House");
            BuildObject building = Make<BuildObject>("Building", b =>
            {
                b.BildingStages[0] = hut;
                b.BildingStages[1] = house;
                b.TimeSpeedupMins = 3;
            });
            Engine.Frames(6);
            Assert.Equal(0, GameStat.CurHours);
            Assert.Equal(2, GameStat.Day);
            Assert.Equal(0.1f, RenderSettings.sun.intensity);

            // ConvState 7 stops the clock: minutes do not change over ten frames, and the
            // requested upgrade stays at hut.
            GameStat.ConvState = 7;
            building.SendMessage("Upgrade");
            Engine.Frames(2);
            int minutes = GameStat.CurMins;
            Engine.Frames(10);
            Assert.Equal(minutes, GameStat.CurMins);
            Assert.True(hut.activeSelf && !house.activeSelf);

            // Once ConvState is 0 the upgrade runs. TimeStat reads 2 and then 1, and house
            // replaces hut.
            GameStat.ConvState = 0;
            Engine.Frame();
            Assert.Equal(2, GameStat.TimeStat);
            Engine.Frames(10);
            Assert.Equal(1, GameStat.TimeStat);
            Assert.True(house.activeSelf && !hut.activeSelf);
        }
    }
}
