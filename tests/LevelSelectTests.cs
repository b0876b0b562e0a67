/*
 * Drives the level select screen through taps, drags and timed waits, and checks the daily login
 * reward, the free diamond tabs, chapter paging, the attempt and power checks before a stage
 * starts, part crafting for two tanks, and the lightning refill before a battle loads. Each test
 * first seeds the save through ToLevelSelect's callback, then reads results back through G, panel
 * visibility and label text. PassesUsedToday fills one level's attempt counter for today, so that
 * starting the stage after it meets the out-of-attempts panel.
 */
using System;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class LevelSelectTests : GameTest
    {
        const string Select = Ui + "Panel_LevelSelect";
        /// <summary>
        /// The sliding container holding the chapter pages; the swipe test reads its local x.
        /// </summary>
        const string Pages = Select + "/Container/Container_left/GameObject";

        static void PassesUsedToday(Global g, int level)
        {
            // Stamping the update time with now marks the counter as today's, so it isn't treated
            // as an earlier day's count.
            g.LastPassNumberUpdate = DateTime.Now.ToString();
            // Setting the counter to the level's MaxPassNumber leaves no attempts for today.
            g.SetCurrentPassNumber(level, g.MaxPassNumber(level));
        }

        [Fact]
        public void SeventhDayLoginGivesThirtyDiamondsOnce()
        {
            // A login stamped yesterday with six logins in a row makes this start the seventh day.
            ToLevelSelect(g => { g.LastLoginTime = DateTime.Now.AddDays(-1).ToString(); g.LoginAmount = 6; });
            Assert.Equal("领取", Find(Ui + "Panel_Login/buttonLingQu/Label").GetComponent<UILabel>().text);
            Tap(Ui + "Panel_Login/buttonLingQu");
            // The first tap claims 30 diamonds on a save that holds none, raises the count to 7
            // and stamps today.
            Assert.Equal(30, G.DiamondCount);
            Assert.Equal(7, G.LoginAmount);
            Assert.Equal(DateTime.Today, DateTime.Parse(G.LastLoginTime).Date);
            // The second tap closes the panel. Going back to the cover and starting again must not
            // reopen it, because today's claim is saved.
            Tap(Ui + "Panel_Login/buttonLingQu");
            Wait(1);
            Assert.False(Shown(Ui + "Panel_Login"));
            Tap(Select + "/Container/Container_down/ButtonBack");
            Wait(1);
            Tap(Ui + "Panel_Cover/startButton");
            Wait(0.5f);
            Assert.False(Shown(Ui + "Panel_Login"));
        }

        [Fact]
        public void FreeDiamondTabsSwitchCalendarAndGiftCode()
        {
            ToLevelSelect(g => g.LoginAmount = 3);
            Tap(Select + "/Container/Container_down/ButtonFreeDiamond");
            const string Free = Ui + "Panel_FreeDiamond/Container/";
            // The gift-code tab is open first and the calendar tab is hidden.
            Assert.True(Shown(Free + "Panel_LIPinMa") && !Shown(Free + "Panel_Login_FreeDiamond"));
            Tap(Free + "ButtonLoginBounds");
            Assert.False(Shown(Free + "Panel_LIPinMa"));
            // With LoginAmount 3, marker 2 shows and marker 3 doesn't.
            Assert.True(Shown(Free + "Panel_Login_FreeDiamond/YiLingQus2") && !Shown(Free + "Panel_Login_FreeDiamond/YiLingQus3"));
            Assert.Equal("ui_lxdl", Find(Free + "Panel_Login_FreeDiamond/backgrounds3").GetComponent<UISprite>().spriteName);
            Tap(Free + "ButtonLIPin");
            Assert.True(Shown(Free + "Panel_LIPinMa") && !Shown(Free + "Panel_Login_FreeDiamond"));
            Tap(Free + "ButtonBack");
            // Back returns to level select with the account bar still shown.
            Assert.True(Shown(Select) && Shown(Ui + "Panel_Account") && !Shown(Ui + "Panel_FreeDiamond"));
        }

        [Fact]
        public void ChapterSwipesThenSecondTapOnStageOpensPropScreen()
        {
            ToLevelSelect(g => g.UnLockLevel = 16);
            GameObject pages = Find(Pages);
            // At rest the pages sit at x -600. A rightward drag of 30 settles them near 0, on
            // chapter 1.
            Assert.Equal(-600f, pages.transform.localPosition.x);
            UICamera.Press(pages, true);
            UICamera.Drag(pages, new Vector2(30, 0));
            Wait(2);
            Assert.InRange(pages.transform.localPosition.x, -1f, 1f);
            Assert.Equal("第1章 初露锋芒", Find(Pages + "/levelName").GetComponent<UILabel>().text);
            // On to page 2 before page 1's gift layer comes up: it stays away.
            for (int i = 0; i < 2; i++)
            {
                // Each press and drag of -30 moves one page on, so two of them from chapter 1
                // reach chapter 3.
                UICamera.Press(pages, true);
                UICamera.Drag(pages, new Vector2(-30, 0));
                Wait(0.1f);
            }
            Wait(0.3f);
            Assert.Equal("第3章 战场废墟", Find(Pages + "/levelName").GetComponent<UILabel>().text);
            Assert.False(pages.GetComponent<UIMove>().UIliebaoLayer.activeSelf);
            // Level(2) sets CurCheckedLevel to 1, so button numbers run one above the counter
            // index. The first tap only checks the stage.
            Tap(Level(2));
            Assert.Equal(1, G.CurCheckedLevel);
            Assert.True(Shown(Select));
            // A second tap on the checked stage opens the prop screen in place of level select.
            Tap(Level(2));
            Wait(0.4f);
            Assert.True(Shown(Ui + "Panel_Prop") && !Shown(Select));
        }

        [Fact]
        public void StartStopsAtUsedUpAttemptsThenAtLowPower()
        {
            // Level 44's attempts are used up. Level(45) points at the stage after it, whose panel
            // asks 20 diamonds, one more than the 19 held.
            ToLevelSelect(g => { g.UnLockLevel = 44; PassesUsedToday(g, 44); g.DiamondCount = 19; });
            Tap(Level(45));
            Assert.True(Shown(Ui + "Panel_TiaoZhanCiShuBuZu"));
            Assert.Equal("20", Find(Ui + "Panel_TiaoZhanCiShuBuZu/DiamondNum").GetComponent<UILabel>().text);
            // Buying without enough diamonds goes to billing, which the log shows unpaid. Diamonds
            // stay at 19 and the counter stays at the maximum of 2.
            Tap(Ui + "Panel_TiaoZhanCiShuBuZu/ButtonBuy");
            Assert.Contains("Billing: Diamond850 unpaid", Log);
            Assert.Equal(19, G.DiamondCount);
            Assert.Equal(2, G.GetCurrentPassNumber(44));
            // The unlocked stage 44 gets past the attempt check but stops at the low power panel,
            // with level select still shown.
            Tap(Level(44));
            Tap(Level(44));
            Assert.True(Shown(Ui + "Panel_ZhanLiBuZu") && Shown(Select));
        }

        [Fact]
        public void BuyingAttemptsResetsTheCounterAndOpensPropScreen()
        {
            // Here the price is 15. From 20 diamonds the purchase leaves 5, zeroes the counter and
            // goes straight to the prop screen.
            ToLevelSelect(g => { g.UnLockLevel = 15; PassesUsedToday(g, 15); g.DiamondCount = 20; });
            Tap(Level(16));
            Assert.Equal("15", Find(Ui + "Panel_TiaoZhanCiShuBuZu/DiamondNum").GetComponent<UILabel>().text);
            Tap(Ui + "Panel_TiaoZhanCiShuBuZu/ButtonBuy");
            Assert.Equal(5, G.DiamondCount);
            Assert.Equal(0, G.GetCurrentPassNumber(15));
            Assert.True(Shown(Ui + "Panel_Prop") && !Shown(Select) && !Shown(Ui + "Panel_TiaoZhanCiShuBuZu"));
        }

        [Fact]
        public void PartsBuildTianQiOnLevelSelectAndHuanYingInGarage()
        {
            // Eight claw and three cannon parts are exactly enough for each tank. The level-select
            // craft button builds TianQi at level 1 and shows its open-tank model.
            ToLevelSelect(g => { g.GetCatClawFlagement = 8; g.GetCatCaononFlagement = 3; g.GetLenpardMetalFlagmentNum = 8; g.GetLenpardCannonFlagmentNum = 3; });
            Tap(Select + "/UIhechenglanse/btHechengPengpengmiao");
            Assert.Equal(1, G.GetTankLevel(EnumData.HeroTank.TianQi));
            Assert.Equal("砰砰喵", Find(Ui + "Panel_OpenTank/tankname").GetComponent<UILabel>().text);
            Assert.True(Shown(Ui + "Panel_OpenTank/TK_shanmao"));
            Tap(Select + "/Container/Container_right/ButtonTank");
            Wait(0.4f);
            // The garage buy button builds HuanYing and switches the open-tank model.
            Tap(Ui + "Panel_Tank/btBuyLieBao");
            Assert.Equal(1, G.GetTankLevel(EnumData.HeroTank.HuanYing));
            Assert.True(Shown(Ui + "Panel_OpenTank/KT_T90") && !Shown(Ui + "Panel_OpenTank/TK_shanmao"));
        }

        [Fact]
        public void PartsAboveMaximumAreClampedAndShortPartsBuildNothing()
        {
            // Nine claw parts read back as 8, so counts are clamped to the maximum. Leopard metal
            // at 7 is one short, which hides its craft button.
            ToLevelSelect(g => { g.GetCatClawFlagement = 9; g.GetCatCaononFlagement = 3; g.GetLenpardMetalFlagmentNum = 7; g.GetLenpardCannonFlagmentNum = 3; });
            Assert.Equal(8, G.GetCatClawFlagement);
            Assert.True(Shown(Select + "/UIhechenglanse/btHechengPengpengmiao"));
            Assert.False(Shown(Select + "/UIhechenglanseLiebao/Bthechengliebao"));
            Tap(Select + "/Container/Container_right/ButtonTank");
            Wait(0.4f);
            Tap(Ui + "Panel_Tank/btBuyLieBao");
            // With parts short, the garage buy builds nothing and shows the shortage panel.
            Assert.Equal(0, G.GetTankLevel(EnumData.HeroTank.HuanYing));
            Assert.True(Shown(Ui + "Panel_Tank/UIFlagmengBuZu") && !Shown(Ui + "Panel_OpenTank"));
        }

        [Fact]
        public void LightningRefillsToFiveThenLaunchLoadsTheBattle()
        {
            // Four lightning, last refilled five minutes ago. That is enough to add one and reach
            // five by the time the prop screen opens.
            ToLevelSelect(g => { g.LightingCount = 4; g.LastLightingTime = DateTime.Now.AddMinutes(-5).ToString(); });
            Tap(Level(1));
            Wait(0.4f);
            Assert.Equal(5, G.LightingCount);
            Assert.True(Shown(Ui + "Panel_Prop/Lighting/stars4"));
            Tap(Ui + "Panel_Prop/startButton");
            // At 1.9 s after start the big lightning effect is gone and Main is still loaded. 0.2
            // s later Level1 has loaded.
            Wait(1.9f);
            Assert.False(Shown(Ui + "Panel_Prop/Lighting/bigLighting"));
            Assert.Equal("Main", Player.LoadedScene);
            Wait(0.2f);
            Assert.Equal("Level1", Player.LoadedScene);
            NoExceptions();
        }

        [Fact]
        public void LaunchWithoutLightningOpensTheShop()
        {
            // Zero lightning stamped now gets no refill, so start opens the shop and the scene
            // stays Main.
            ToLevelSelect(g => { g.LightingCount = 0; g.LastLightingTime = DateTime.Now.ToString(); });
            Tap(Level(1));
            Wait(0.4f);
            Tap(Ui + "Panel_Prop/startButton");
            Wait(2.5f);
            Assert.True(Shown(Ui + "Panel_Shop"));
            Assert.Equal("Main", Player.LoadedScene);
        }
    }
}
