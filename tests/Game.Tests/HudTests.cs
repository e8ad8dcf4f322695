/*
 * Checks what the screen and text objects show: messages and autosave notes, sounds, stat counters
 * and panels, level stars, 3D text, the character menu, tips and translation. Each test builds its
 * objects and sets the static GameStat fields they read. It then runs frames and inspects what was
 * drawn or set.
 */
using System;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class HudTests : World
    {
        /// <summary>
        /// A texture's name is what Shows matches when it looks for a drawn image.
        /// </summary>
        static Texture2D Tex(string name)
        {
            return new Texture2D(1, 1) { name = name };
        }

        static TextMesh Mesh(string name)
        {
            return new GameObject(name).AddComponent<TextMesh>();
        }

        [Fact]
        public void MessageShowsInTheLanguageForItsTimeAndAutosaveWaitsForAnIdleLine()
        {
            Make<UMMessageLine>("Messages", m => m.ShowTime = 1);
            EventHandler events = Make<EventHandler>("Events");
            GameStat.Lang = 1;
            // Time is frozen, and the line is still expected to clear within the 60 frames below.
            Time.timeScale = 0;
            UMMessageLine.ShowMsg("Door locked", "Дверь закрыта");
            // This is sent while the message line is busy, so no autosave note is drawn on this
            // frame.
            events.SendMessage("GameSave");
            Engine.Frame();
            Assert.True(Shows("Дверь закрыта"));
            Engine.Frames(60);
            Assert.Empty(Engine.Drawn);
            // The line is now idle, so the note appears, in the current language.
            events.SendMessage("GameSave");
            Engine.Frame();
            Assert.True(Shows("Автосохранение"));
        }

        [Fact]
        public void SoundPlayPlaysItsClip()
        {
            Make<UMSounds>("Sounds", s => s.Sounds[12] = new AudioClip { name = "Done" });
            UMSounds.SoundPlay(12);
            Assert.Equal("Done", UMSounds.Source.clip.name);
            Assert.True(UMSounds.Source.isPlaying);
        }

        [Fact]
        public void CounterShowsAChangedBalanceAndThePanelItsValueInItsStates()
        {
            GameStat.CoinsTotal[1] = 3;
            TextMesh text = Mesh("Text");
            // ShowWhenChanged keeps the counter hidden while balance 1 stays at its starting 3.
            Make<StatsControl>("Counter", s => { s.WhatToSHow = StatsControl.ModeIW.Coins; s.IndicatorMode = StatsControl.ModeI.ShowWhenChanged; s.ID = 1; s.TextObject = text; });
            // Every ShowAtStat entry is 4, so the panel draws only in menu state 4.
            StatShow panel = Make<StatShow>("Panel", p => { p.BackGround = Tex("Panel"); p.ShowAtStat = new[] { 4, 4, 4, 4, 4, 4, 4, 4, 4, 4 }; });
            Engine.Frames(13);
            Assert.False(text.gameObject.activeSelf);
            GameStat.CoinsTotal[1] = 5;
            // The value 7 reaches the panel as a message and is drawn over its background.
            panel.SendMessage("GetVal", 7);
            GameStat.MenState = 4;
            Engine.Frames(12);
            Assert.True(text.gameObject.activeSelf);
            // The counter reappears after the change and shows the new balance 5 as "= 5".
            Assert.Equal("= 5", text.text);
            Assert.True(Shows("Panel") && Shows("7"));
            GameStat.MenState = 5;
            Engine.Frame();
            Assert.Empty(Engine.Drawn);
        }

        [Fact]
        public void StarsShowByTheBestLevelScore()
        {
            Make<CoinsHandler>("Coins");
            CoinsHandler.CurScore = 20;
            // This stores 20 as the best score of level 2 under "LevelScore_2".
            CoinsHandler.EndLevel(2);
            GameObject[] stars = { new GameObject("1"), new GameObject("2"), new GameObject("3") };
            Make<Stars>("Stars", s => { s.ShowOnQuest = 2; s.PoitsForStars = new Vector3(10, 20, 30); s.c = stars; });
            Engine.Frame();
            // The thresholds are 10, 20 and 30, so a best score of 20 lights the first two stars;
            // a score equal to a threshold counts.
            Assert.Equal(new[] { true, true, false }, Array.ConvertAll(stars, s => s.activeSelf));
            Assert.Equal(20, PlayerPrefs.GetInt("LevelScore_2"));
        }

        [Fact]
        public void ThreeDTextShowsTheLanguageAndTheBunkerRefreshesIt()
        {
            GameStat.Lang = 1;
            TextMesh sign = Mesh("Sign");
            sign.gameObject.AddComponent<IIIDText>().TextLangs = new[] { "Exit", "Выход" };
            TextMesh note = Mesh("Note");
            note.gameObject.SetActive(false);
            // The note starts hidden and goes into ObjectsDep[0] of the bunker EventHandler, which
            // fills in its text.
            note.gameObject.AddComponent<IIIDText>().ShowAtConvState = -1;
            GameStat.CurrentScene = "Bunker_combat";
            Make<EventHandler>("Events", e => { e.ObjectsDep[0] = note.gameObject; e.ObjectsDep[3] = new GameObject(); e.ObjectsDep[4] = new GameObject(); });
            // A fixed seed pins which text the handler picks.
            UnityEngine.Random.InitState(0);
            Engine.Frame();
            Assert.Equal("Выход", sign.text);
            Assert.Equal("НЕ ОСТАВЛЯЙ МЕНЯ", note.text);
            GameStat.ConvState = 5;
            Engine.Frame();
            // At ConvState 5 the sign holds a single space instead of its text.
            Assert.Equal(" ", sign.text);
        }

        [Fact]
        public void CharacterMenuOpensByItsButtonAndEscClosesIt()
        {
            // Both fields are static, so they are set here rather than left over from an earlier
            // test.
            Skills.Shown = false;
            Skills.PressDelay = 0;
            Make<UMStats>("Looks", u => u.RTeTexture = Tex("Frame"));
            Make<Skills>("Skills", s => s.CharacterPortrait = Tex("Portrait"));
            Engine.Frame();
            Engine.Item portrait = Engine.Drawn.Find(i => i.Text == "Portrait");
            // Clicks the middle of the portrait, found by its texture name.
            Engine.Click(portrait.Rect.center.x, portrait.Rect.center.y);
            Engine.Frames(2);
            // While open, the menu draws its frame and the stats label, and hides the portrait.
            Assert.True(Skills.Shown && Shows("Frame") && Shows(UMLang.Stats) && !Shows("Portrait"));
            Engine.Tap(KeyCode.Escape);
            Engine.Frame();
            Assert.False(Skills.Shown);
            Assert.True(Shows("Portrait"));
        }

        [Fact]
        public void TipsShowInTheirStateUntilClickedOrTimedOut()
        {
            // The tip needs menu state 2 and AdditionalParameter 1, and the hint needs TipState 3,
            // so nothing draws on the first frame.
            Make<UniTip>("Tip", t => { t.TipText = "Tap the rock"; t.ShowIfMenState = 2; t.ShowIfAPState = 1; t.TipWidth = 0.3f; t.TipHigh = 0.05f; });
            Make<UniTip>("Hint", t => { t.TipText = "Buy more"; t.ShowIfTipState = 3; t.InsertTipHigh = 0.5f; t.TipWidth = 0.3f; t.TipHigh = 0.05f; });
            Engine.Frame();
            Assert.Empty(Engine.Drawn);
            GameStat.MenState = 2;
            GameStat.AdditionalParameter = 1;
            GameStat.TipState = 3;
            Engine.Frame();
            // A click dismisses only the tip; the hint stays until it times out within the next
            // 600 frames.
            ClickOn("Tap the rock");
            Engine.Frames(2);
            Assert.False(Shows("Tap the rock"));
            Assert.True(Shows("Buy more"));
            Engine.Frames(600);
            Assert.Empty(Engine.Drawn);
        }

        [Fact]
        public void TranslateFollowsTheSystemLanguage()
        {
            // LC_ALL is kept so the finally block can restore it for the rest of the run.
            string was = Environment.GetEnvironmentVariable("LC_ALL");
            Localization words = Make<Localization>("Words", l => l.Words = new[]
            {
                new Localization.WordsS
                {
                    DefaultLanguage = "Open",
                    LocalizationText = new[]
                    {
                        new Localization.LocalizationS { Language = SystemLanguage.English, Text = "Open it" },
                        new Localization.LocalizationS { Language = SystemLanguage.Russian, Text = "Открыть" },
                    },
                },
            });
            try
            {
                Environment.SetEnvironmentVariable("LC_ALL", "en_US.UTF-8");
                // The system language follows LC_ALL: English picks "Open it", and a word with no
                // entry gives "none".
                Assert.Equal("Open it", words.Translate("Open"));
                Assert.Equal("none", words.Translate("Close"));
                Environment.SetEnvironmentVariable("LC_ALL", "ru_RU.UTF-8");
                Assert.Equal("Открыть", words.Translate("Open"));
            }
            finally
            {
                Environment.SetEnvironmentVariable("LC_ALL", was);
            }
        }
    }
}
