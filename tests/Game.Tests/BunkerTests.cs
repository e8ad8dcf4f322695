/*
 * Drives the Bunker scene's EventHandler through conversation codes, menu states and messages,
 * then checks the quest, item, coin and saved values that result. Every test first calls
 * LoadBunker, whose sceneLoaded handler builds the player, camera, stat objects, radar and the
 * EventHandler with its 19 placed objects and 5 buttons once the scene named Bunker loads, and
 * keeps the handler and radar in fields. Tests then set static GameStat fields or send messages
 * and step frames before asserting. PlayerPrefs values set before LoadBunker give the scene its
 * starting coins.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

namespace Game.Tests
{
    public class BunkerTests : World
    {
        EventHandler events;
        Compass radar;

        void LoadBunker()
        {
            // SaveModeS is static, so it is reset before every load rather than keeping a value
            // from an earlier test.
            CoinsHandler.SaveModeS = 0;
            // The handler is added before LoadScene so it runs for this load; nothing removes it,
            // so a later load such as Bunker_combat also passes through it and returns at the name
            // check.
            SceneManager.sceneLoaded += (scene, mode) =>
            {
                if (scene.name != "Bunker")
                {
                    return;
                }
                GameObject player = Thing("Player", Vector3.zero, "Player");
                player.AddComponent<CharacterController>();
                Thing("Eye", Vector3.up, "MainCamera").AddComponent<Camera>();
                GameObject stat = new GameObject("GameStat");
                stat.AddComponent<GameStat>();
                stat.AddComponent<CoinsHandler>();
                stat.AddComponent<UMMessageLine>();
                // The radar is made before the events because the events' setup reads
                // radar.gameObject.
                radar = Make<Compass>("Radar", c => c.Arrow = new GameObject("Arrow"));
                events = Make<EventHandler>("Events", e =>
                {
                    // Dep i sits at (i, 0, 0), so a teleport onto Dep 10 shows up as the player at
                    // (10, 0, 0).
                    for (int i = 0; i < 19; i++)
                    {
                        e.ObjectsDep[i] = Thing("Dep " + i, new Vector3(i, 0, 0));
                    }
                    for (int i = 0; i < 5; i++)
                    {
                        e.ButtionsCl[i] = new GameObject("Button " + i);
                    }
                    e.RadarObj = radar.gameObject;
                });
            };
            SceneManager.LoadScene("Bunker");
            Engine.Frame();
        }

        [Fact]
        public void ShopSpendsObservationsOrRefusesAndAutosaves()
        {
            // The 5 observations exactly cover the first purchase, leaving 0, so the second
            // purchase has to be refused.
            PlayerPrefs.SetFloat("CoinsTotal", 5);
            LoadBunker();
            Engine.Tap(KeyCode.M);
            Engine.Frame();
            // MenState is set directly instead of clicking a menu entry, and a frame is stepped so
            // the shop code acts on it.
            GameStat.MenState = 295662;
            Engine.Frame();
            Assert.Equal(1, GameStat.Item[28]);
            Assert.Equal(0f, PlayerPrefs.GetFloat("CoinsTotal"));
            // Item28 in PlayerPrefs shows that the purchase was saved with no explicit save call.
            Assert.Equal(1, PlayerPrefs.GetInt("Item28"));

            GameStat.MenState = 343411;
            Engine.Frame();
            Assert.Equal(0, GameStat.Item[23]);
            Assert.True(Shows("Not Enough of observations"));
        }

        [Fact]
        public void RespawnRewardClipsAndWeaponTerminalByRole()
        {
            // CoinsTotal5 is a separate store from CoinsTotal; it holds 16 here, and the clip
            // reward later takes 8 of it.
            PlayerPrefs.SetFloat("CoinsTotal5", 16);
            LoadBunker();
            GameStat.ConvState = 879343673;
            Engine.Frame();
            Assert.Equal(1, PlayerPrefs.GetInt("UsableItems0"));
            Assert.False(events.ObjectsDep[8].activeSelf);
            Assert.True(events.ObjectsDep[14].activeSelf);

            // TakeClip is expected to give 8 in Item[39], charge 8 of the 16 and hide Dep 14,
            // which the code above had shown.
            events.SendMessage("TakeClip");
            Engine.Frame();
            Assert.Equal(8, GameStat.Item[39]);
            Assert.Equal(8f, PlayerPrefs.GetFloat("CoinsTotal5"));
            Assert.False(events.ObjectsDep[14].activeSelf);

            // Role 0 is turned away with a message; role 1 opens the terminal's menu state and
            // saves Bunker as the scene.
            GameStat.PlayerRole = 0;
            events.SendMessage("WeaponTerminal");
            Engine.Frame();
            Assert.True(Shows("Low-level personnel. Access is denied."));
            GameStat.PlayerRole = 1;
            events.SendMessage("WeaponTerminal");
            Engine.Frame();
            Assert.Equal(4673412, GameStat.MenState);
            Assert.Equal("Bunker", PlayerPrefs.GetString("SavedScene"));
        }

        [Fact]
        public void BeaconNeedsOneInHandThenPointsTheRadar()
        {
            LoadBunker();
            Engine.Frame();
            events.SendMessage("Beacon22");
            Engine.Frame();
            Assert.True(Shows("You do not have a radio beacon."));
            Assert.Equal(0, GameStat.sideQuest[22]);

            GameStat.Item[28] = 1;
            // No frame follows these messages, so the beacon handler must act inside the
            // SendMessage call: it places the beacon and uses up item 28.
            events.SendMessage("Beacon22");
            Assert.Equal(1, GameStat.sideQuest[22]);
            Assert.Equal(0, GameStat.Item[28]);
            // A second Beacon22, with the beacon already placed, points the radar at Dep 0.
            events.SendMessage("Beacon22");
            Assert.Same(events.ObjectsDep[0], radar.PointToObject);
        }

        [Fact]
        public void ConversationCodesMoveStagesTeleportAndLoadThroughDoors()
        {
            LoadBunker();
            // The code runs with mainQuest[1] already at 1; it is expected to set side quest 15 to
            // 10, give item 21, move the player onto Dep 10 and show Dep 3.
            GameStat.mainQuest[1] = 1;
            GameStat.ConvState = 113466222;
            Engine.Frame();
            Assert.Equal(10, GameStat.sideQuest[15]);
            Assert.Equal(1, GameStat.Item[21]);
            Assert.Equal(new Vector3(10, 0, 0), GameStat.PlayerT.position);
            Assert.True(events.ObjectsDep[3].activeSelf);

            // This code goes through a door: Bunker_combat loads and door 2 is recorded as the
            // last one entered.
            GameStat.ConvState = 646546712;
            Engine.Frame();
            Assert.Equal("Bunker_combat", SceneManager.GetActiveScene().name);
            Assert.Equal(2, GameStat.LastEnteredDoor);
        }

        [Fact]
        public void KeyHandlersShowTheirLinesAndSetTheStage()
        {
            LoadBunker();
            // ReadKey before ShowKey only answers with a line; after ShowKey the same message sets
            // side quest 8 to 1.
            events.SendMessage("ReadKey");
            Engine.Frame();
            Assert.True(Shows("I need to see the key."));
            events.SendMessage("ShowKey");
            events.SendMessage("ReadKey");
            Engine.Frame();
            Assert.Equal(1, GameStat.sideQuest[8]);
            Assert.True(Shows("- Here is the address corresponding to the coordinates on the key. I can go there."));
        }
    }
}
