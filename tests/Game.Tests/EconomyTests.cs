/*
 * Exercises the coin store through the World scene helpers. Balances and item levels are seeded in
 * PlayerPrefs before CoinsHandler wakes, then changed through its static calls, and the saved keys
 * are read back. Static state such as CoinsHandler.SaveModeS outlives a test, so a test that
 * changes it sets it back.
 */
using System;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class EconomyTests : World
    {
        [Fact]
        public void BalancesLoadAtAwakeAndEveryChangePersists()
        {
            // Seeded before the handler exists, because balances load at Awake; slot 3 reads the
            // "CoinsTotal3" key.
            PlayerPrefs.SetFloat("CoinsTotal", 20);
            PlayerPrefs.SetFloat("CoinsTotal3", 4);
            PlayerPrefs.SetFloat("Item_2", 1);
            Make<UMMessageLine>("Messages");
            Make<CoinsHandler>("Coins", c => c.CantBuyUpgradeText = new[] { "Too poor", "Мало" });
            Assert.Equal(4, GameStat.CoinsTotal[3]);
            CoinsHandler.GiveCoin(5, 0);
            // Taking 26 from a balance of 25 is refused, so the balance stays at 25, as the next
            // assertion checks.
            CoinsHandler.TakeCoin(26, 0);
            Assert.Equal(25, GameStat.CoinsTotal[0]);
            // The first purchase spends all 25, so the second fails on a zero balance and queues
            // "Too poor" for the frame below.
            CoinsHandler.BuyItem(2, 25, 0);
            CoinsHandler.BuyItem(2, 1, 0);
            CoinsHandler.SellItem(2);
            CoinsHandler.Reset(3);
            Engine.Frame();
            Assert.True(Shows("Too poor"));
            // Afterwards the coins are 0 and slot 3 is zeroed by Reset(3). Item 2 is back at its
            // seeded level 1 after one buy and one sell.
            Assert.Equal(new[] { 0f, 0f, 1f }, new[] { PlayerPrefs.GetFloat("CoinsTotal"), PlayerPrefs.GetFloat("CoinsTotal3"), PlayerPrefs.GetFloat("Item_2") });
        }

        [Fact]
        public void GameSaveModeHoldsGainsUntilTheCoinsAreSaved()
        {
            Make<CoinsHandler>("Coins", c => c.SaveMode = SaveMd.GameSave);
            CoinsHandler.GiveCoin(5, 1);
            // Under GameSave the gain is held back, so the live balance stays 0 until SaveCoins.
            Assert.Equal(0, GameStat.CoinsTotal[1]);
            CoinsHandler.SaveCoins();
            // Saving twice does not apply the held 5 again: the balance and "AlterCoinsTotal" both
            // end at 5.
            CoinsHandler.SaveCoins();
            Assert.Equal(5, GameStat.CoinsTotal[1]);
            Assert.Equal(5f, PlayerPrefs.GetFloat("AlterCoinsTotal"));
            // SaveModeS is static and would otherwise carry GameSave into later tests.
            CoinsHandler.SaveModeS = 0;
        }

        [Fact]
        public void ClicksPayByTheBoughtUpgradeLevelAndUpgradesPayEverySecond()
        {
            Make<UMMessageLine>("Messages");
            Make<CoinsHandler>("Coins", c => c.CantBuyUpgradeText = new[] { "Too poor", "Мало" });
            ClickObject rock = Make<ClickObject>("Rock", c => c.UpgradeID = 1);
            rock.SendMessage("Click");
            CoinsHandler.GiveCoin(4, 0);
            // Level 0 paid 1 for the click and 4 more makes 5, one short of the price 6, so the
            // purchase is refused.
            CoinsHandler.BuyItem(1, 6, 0);
            Engine.Frame();
            Assert.True(Shows("Too poor"));
            Assert.Equal(new[] { 5, 0 }, new[] { GameStat.CoinsTotal[0], CoinsHandler.Item[1] });
            CoinsHandler.BuyItem(1, 5, 0);
            rock.SendMessage("Click");
            // Buying level 1 for 5 leaves 0, and the next click pays 2.
            Assert.Equal(2, GameStat.CoinsTotal[0]);
            Application.Quit();
            Engine.Reset();
            Make<CoinsHandler>("Coins");
            ClickObject upgrade = Make<ClickObject>("Upgrade", c => { c.UpgradeID = 9; c.IdAndPriseOfAlt = new Vector2(1, 102); c.GiveResID = 2; });
            upgrade.SendMessage("Click");
            upgrade.SendMessage("Click");
            Assert.Equal(new[] { 1, 0, 1 }, new[] { CoinsHandler.Item[1], GameStat.CoinsTotal[0], GameStat.CoinsTotal[2] });
            Make<ClickObject>("Charm", c => { c.IdAndPriseOfAlt = new Vector2(1, 50); c.GiveResID = 2; }).SendMessage("Click");
            Assert.Equal(new[] { 0, 2 }, new[] { GameStat.CoinsTotal[0], GameStat.CoinsTotal[2] });
            Make<UpgradeEffect>("Miner", u => { u.UpgradeID = 1; u.AddPerSec = 5; u.LevelModifer = 1; });
            // With Item[1] at level 1, the miner's per-second payout is expected to bring the
            // saved balance to 10 within 90 frames.
            Engine.Frames(90);
            Assert.Equal(10f, PlayerPrefs.GetFloat("CoinsTotal"));
        }

        [Fact]
        public void WebGameWithoutAnAllowedPageStaysLockedElsewhereItUnlocks()
        {
            GameObject game = new GameObject("Game");
            GameObject locked = new GameObject("Locked");
            locked.SetActive(false);
            // Platform 3 with an allowed-site list that does not match leaves the game locked: the
            // game object is switched off and the locked one on.
            Make<GameStat>("GameStat", g => g.TargetPlatform = 3);
            Make<SiteLock>("Lock", s => { s.AllowedSites[0] = "mygame"; s.DeactivateIfLocked = game; s.ActivateIfLocked = locked; });
            Engine.Frame();
            Assert.True(GameStat.GameIsLocked && !game.activeSelf && locked.activeSelf);
            GameStat.TargPlatform = 1;
            // With the static platform at 1, a fresh lock unlocks and restores both objects.
            Make<SiteLock>("Lock2", s => { s.DeactivateIfLocked = game; s.ActivateIfLocked = locked; });
            Engine.Frame();
            Assert.True(!GameStat.GameIsLocked && game.activeSelf && !locked.activeSelf);
        }

        [Fact]
        public void AdsShowOnlyInTheirMenuStateWithoutTheAdFreeItem()
        {
            Make<AdRandom>("Ad", a => { a.Behavior = AdRandom.AdMode.ShowAlways; a.ShowAtMenState = 2; });
            GameStat.ConstantItems[0] = 1;
            GameStat.MenState = 2;
            // The ad is suppressed in its own state while ConstantItems[0] is owned, and state 1
            // is not its state, so neither frame counts an ad.
            Engine.Frame();
            GameStat.ConstantItems[0] = 0;
            GameStat.MenState = 1;
            Engine.Frame();
            Assert.Equal(0, GameStat.AdShown);
            GameStat.MenState = 2;
            Engine.Frame();
            Assert.Equal(1, GameStat.AdShown);
        }

        [Fact]
        public void PurchaseRequestsAreAnsweredUnpaid()
        {
            GameStat.CurrentScene = "Men";
            MenuTests.MenuEvents();
            // The frame answers this request by logging the not-paid reply and clearing the state
            // to 0 without granting the item.
            GameStat.MenState = 42000001;
            Assert.Contains("non-consumable product 0 not paid", Logged(Engine.Frame));
            Assert.Equal(0, GameStat.MenState);
            Assert.Equal(0, GameStat.ConstantItems[0]);
        }
    }
}
