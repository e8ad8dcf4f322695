/*
 * Runs the menu, new-game, settings, shop, death and end screens through real scene loads.
 * Subscribing to sceneLoaded makes Build stock every fresh "Men" or "Ending" scene with GameStat,
 * the coin handler, the message line, an EventHandler and that screen's buttons. Open then loads a
 * scene and runs one frame, which leaves a working screen. MenuEvents is also used by the economy
 * tests.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

namespace Game.Tests
{
    public class MenuTests : World
    {
        /// <summary>
        /// Set by Build, so a test can reach the handler of the last scene loaded.
        /// </summary>
        EventHandler events;

        public MenuTests()
        {
            SceneManager.sceneLoaded += Build;
        }

        internal static UniButton Button(string label, int state, float y, float x, Action<UniButton> set = null)
        {
            return Make<UniButton>(label, b =>
            {
                // Both labels match so ClickOn finds the button in either language, and NotMoving
                // draws it in place from the first frame.
                b.ButtonName = b.ButtonNameLang_1 = label;
                b.AppearIfMenuStatus = state;
                b.AppiarFrom = AMd.NotMoving;
                // Positions and sizes are fractions of the screen: in the first test, 0.4 lands
                // near x 768 of 1920.
                b.InsertButtonWidth = x;
                b.InsertButtonHigh = y;
                b.ButtonWidth = 0.2f;
                b.ButtonHigh = 0.04f;
                set?.Invoke(b);
            });
        }

        internal static GameObject[] Objects(int count, params int[] buttons)
        {
            GameObject[] all = new GameObject[count];
            for (int i = 0; i < count; i++)
            {
                // Indices listed in buttons become buttons stacked 0.05 apart, and the rest are
                // plain objects. For example, (17, 11) gives one button, at index 11 and height
                // 0.55.
                all[i] = Array.IndexOf(buttons, i) < 0 ? new GameObject("O" + i) : Button("B" + i, 0, i * 0.05f, 0.1f).gameObject;
            }
            return all;
        }

        internal static EventHandler MenuEvents()
        {
            return Make<EventHandler>("Events", e =>
            {
                e.ObjectsDep = Objects(17, 11);
                // Slot 3 of ButtionsCl carries the Store component.
                e.ButtionsCl[3] = new GameObject("Store").AddComponent<Store>().gameObject;
            });
        }

        void Build(Scene scene, LoadSceneMode mode)
        {
            // Other scenes, such as Bunker or Forest, load with nothing added.
            if (scene.name != "Men" && scene.name != "Ending")
            {
                return;
            }
            new GameObject("GameStat").AddComponent<GameStat>();
            Make<CoinsHandler>("Coins");
            Make<UMMessageLine>("Messages");
            if (scene.name == "Men")
            {
                events = MenuEvents();
                Make<ContinieOrNew>("Slot", c =>
                {
                    // Both buttons set the same menu state when pressed; the slot component
                    // decides which of them is shown.
                    c.NewGame = Button("New game", 0, 0.3f, 0.7f, b => b.MenuStatusIfPressed = 8087544).gameObject;
                    c.ContGame = Button("Continue", 0, 0.4f, 0.7f, b => b.MenuStatusIfPressed = 8087544).gameObject;
                });
                Button("Sens", 0, 0.5f, 0.7f, b => { b.Mode = Md.SendMessage; b.ObjectToSend = events.gameObject; b.HTTPOrScene = "ChancheSence"; });
                return;
            }
            // The end screen gets plain objects with buttons at the listed indices.
            events = Make<EventHandler>("Events", e => { e.ButtionsCl = Objects(9, 0, 1, 4, 7, 8); e.ObjectsDep = Objects(6, 3); });
            Button("Menu", 0, 0.9f, 0.7f, b => b.MenuStatusIfPressed = 53454626);
            Button("Respawn", 0, 0.8f, 0.7f, b => b.MenuStatusIfPressed = 4657943);
            Button("Quit", 0, 0.7f, 0.7f, b => b.Mode = Md.QuitApp);
        }

        static void Open(string scene)
        {
            SceneManager.LoadScene(scene);
            // One frame lets the load finish and the objects added by Build start.
            Engine.Frame();
        }

        static string Scene => SceneManager.GetActiveScene().name;

        [Fact]
        public void ButtonShowsInItsStateSlidesInWithTheLanguageLabelAndSetsTheStates()
        {
            Make<UniButton>("Play", b =>
            {
                b.ButtonName = "Play";
                b.ButtonNameLang_1 = "Играть";
                b.AppearIfMenuStatus = 2;
                b.MenuStatusIfPressed = 3;
                b.ConvStatusIfPressed = 7;
                b.AdditionalParameter = 4;
                b.ButtonWidth = 0.2f;
                b.ButtonHigh = 0.1f;
                b.InsertButtonWidth = 0.4f;
            });
            // Menu state 0 is not the button's state 2, so nothing is drawn.
            Engine.Frames(6);
            Assert.Empty(Engine.Drawn);
            GameStat.MenState = 2;
            Engine.Frame();
            // The button enters at x 1920, the right edge, and slides to 0.4 × 1920 = 768.
            Assert.Equal(1920, Engine.Drawn[0].Rect.x);
            Engine.Frames(300);
            Assert.InRange(Engine.Drawn[0].Rect.x, 768, 772);
            Assert.True(Shows("Play"));
            GameStat.Lang = 1;
            Engine.Frames(6);
            ClickOn("Играть");
            Engine.Frames(2);
            // Pressing sets the three values it was given, and with the menu no longer at 2 the
            // button disappears.
            Assert.Equal(new[] { 3, 7, 4 }, new[] { GameStat.MenState, GameStat.ConvState, GameStat.AdditionalParameter });
            Assert.Empty(Engine.Drawn);
        }

        [Fact]
        public void ButtonModesShowTheScoreOpenTheLinkAndLoadTheScene()
        {
            string log = Logged(() =>
            {
                // Score mode uses CurScore as its label, Link logs OpenURL, and LoadScene loads
                // the named scene.
                Button("Score", 0, 0.1f, 0.4f, b => b.Mode = Md.Score);
                Button("Site", 0, 0.3f, 0.4f, b => { b.Mode = Md.Link; b.HTTPOrScene = "https://example.org"; });
                Button("Play", 0, 0.5f, 0.4f, b => { b.Mode = Md.LoadScene; b.HTTPOrScene = "Forest"; });
                CoinsHandler.CurScore = 42;
                Engine.Frames(12);
                Assert.True(Shows("42"));
                ClickOn("Site");
                Engine.Frame();
                ClickOn("Play");
                Engine.Frame();
                Assert.Equal("Forest", Scene);
            });
            Assert.Contains("OpenURL: https://example.org", log);
        }

        [Fact]
        public void NewGameCostsTenInfluenceAndContinueLoadsTheSaveForFree()
        {
            PlayerPrefs.SetFloat("AlterCoinsTotal", 10);
            Open("Men");
            Engine.Frames(6);
            Assert.False(Shows("Continue"));
            ClickOn("New game");
            Engine.Frames(2);
            Assert.Equal("Bunker", Scene);
            // A new game spends the full 10 influence and starts in Bunker.
            Assert.Equal(0f, PlayerPrefs.GetFloat("AlterCoinsTotal"));
            Open("Forest");
            // Saving in Forest makes the menu offer Continue instead of New game, and continuing
            // loads the save without a charge.
            GameStat.SaveGame();
            Open("Men");
            Engine.Frames(6);
            Assert.False(Shows("New game"));
            ClickOn("Continue");
            Engine.Frames(2);
            Assert.Equal("Forest", Scene);
        }

        [Fact]
        public void NewGameIsRefusedWhenInfluenceIsShort()
        {
            PlayerPrefs.SetFloat("AlterCoinsTotal", 9);
            Open("Men");
            Engine.Frames(6);
            ClickOn("New game");
            Engine.Frames(2);
            // With 9 of the 10 needed, the game stays in the menu, shows the refusal and keeps
            // influence, coin slot 1, at 9.
            Assert.Equal("Men", Scene);
            Assert.True(Shows("Not Enough of Influence"));
            Assert.Equal(9, GameStat.CoinsTotal[1]);
        }

        [Fact]
        public void SensitivityStepsAndWrapsOnItsIndicator()
        {
            PlayerPrefs.SetFloat("Sens", 3);
            Open("Men");
            Engine.Frames(6);
            // A sensitivity of 3 shows ten blocks. One press wraps to the two-block bottom, and
            // the next rises to four blocks and saves 1.5.
            Assert.True(Shows("██████████"));
            ClickOn("Sens");
            Engine.Frames(6);
            Assert.True(Shows("██"));
            ClickOn("Sens");
            Engine.Frames(6);
            Assert.True(Shows("████"));
            Assert.Equal(1.5f, PlayerPrefs.GetFloat("Sens"));
        }

        [Fact]
        public void FiveInfluenceBuysTheItemEntriesUnlockByProgressAndTheCameraMoves()
        {
            PlayerPrefs.SetFloat("AlterCoinsTotal", 5);
            PlayerPrefs.SetFloat("CoinsTotal2", 3);
            Open("Men");
            GameObject cam = Thing("Cam", Vector3.zero);
            Make<CamMovment>("CamMove", c => { c.Cam = cam; c.MenStat[1] = 10; c.CamPositions[1] = Thing("Shop", new Vector3(0, 0, 10)).transform; });
            // This state spends the five influence on coin slot 4, as the keys read below show.
            GameStat.MenState = 42354612;
            Engine.Frames(30);
            Assert.Equal(new[] { 1f, 0f }, new[] { PlayerPrefs.GetFloat("CoinsTotal4"), PlayerPrefs.GetFloat("AlterCoinsTotal") });
            GameObject[] dep = events.ObjectsDep;
            // With CoinsTotal2 seeded at 3, entries 8 and 10 are on and entries 9 and 13 are off.
            Assert.Equal(new[] { false, true, true, false }, new[] { dep[9].activeSelf, dep[10].activeSelf, dep[8].activeSelf, dep[13].activeSelf });
            // Thirty frames leave the camera partway toward the shop point at z 10.
            Assert.InRange(cam.transform.position.z, 1, 9);
        }

        [Fact]
        public void DeathEndsTheRunScoresItAndPaysInfluenceBack()
        {
            GameStat.CurrentScene = "Forest";
            Make<EventHandler>("Forest events");
            GameStat.sideQuest[15] = 2;
            GameStat.Item[27] = 5;
            GameStat.CurrScore[0] = 7;
            GameStat.PlayerHP = 0;
            // At 0 HP the run ends and Ending loads within 8 frames. It shows the death, the "+ 2"
            // payout, item 27 as 5/5 and the score.
            Engine.Frames(8);
            Assert.Equal("Ending", Scene);
            Assert.True(Shows("Dead") && Shows("+ 2") && Shows("5/5") && Shows("Score: 7"));
            ClickOn("Menu");
            Engine.Frames(2);
            Assert.Equal("Men", Scene);
            Assert.Equal(7, PlayerPrefs.GetInt("TopScore"));
            // Returning to the menu records 7 as the top score and saves the 2 influence.
            Assert.Equal(2f, PlayerPrefs.GetFloat("AlterCoinsTotal"));
        }

        [Fact]
        public void EndScreenSpendsARespawnAndQuittingSettlesTheScore()
        {
            PlayerPrefs.SetInt("PlayerRole", 1);
            PlayerPrefs.SetInt("UsableItems0", 1);
            PlayerPrefs.SetString("SavedScene", "Forest");
            Open("Ending");
            Engine.Frames(6);
            // One stored usable item shows as one respawn.
            Assert.True(Shows("Respawns: 1"));
            ClickOn("Respawn");
            Engine.Frames(2);
            // A respawn reloads SavedScene and spends the item.
            Assert.Equal("Forest", Scene);
            Assert.Equal(0, PlayerPrefs.GetInt("UsableItems0"));
            PlayerPrefs.SetInt("SaveSlot", 1);
            Open("Ending");
            GameStat.CurrScore[0] = 7;
            Engine.Frames(6);
            ClickOn("Quit");
            Engine.Frame();
            Assert.Equal(7, PlayerPrefs.GetInt("TopScore"));
            // Quitting from the end screen records the score and clears SaveSlot.
            Assert.Equal(0, PlayerPrefs.GetInt("SaveSlot"));
        }
    }
}
