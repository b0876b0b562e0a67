using System;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class LevelSelectTests : GameTest
    {
        const string Cam = "UI Root/Camera/";
        const string Select = Cam + "Panel_LevelSelect";
        const string Pages = Select + "/Container/Container_left/GameObject";

        static string Level(int n) { return Pages + "/Leve_Panel/LevelAtlas/LevelAtlas0" + ((n - 1) / 15 + 1) + "/LevelButtons/Level" + n.ToString("00"); }

        static bool Active(string path) { return GameObject.Find(path) != null; }

        // Main with the saves that the test sets before the game reads them, then the cover's start button.
        void ToLevelSelect(Action<Global> saves)
        {
            Load("Main");
            saves(Global.Instance);
            Wait(1);
            Tap(Cam + "Panel_Cover/startButton");
            Wait(0.5f);
            Assert.DoesNotContain(Log, l => l.Contains("Exception:"));
        }

        static void PassesUsedToday(Global g, int level)
        {
            g.LastPassNumberUpdate = DateTime.Now.ToString();
            g.SetCurrentPassNumber(level, g.MaxPassNumber(level));
        }

        [Fact]
        public void SeventhDayLoginGivesThirtyDiamondsOnce()
        {
            ToLevelSelect(g => { g.LastLoginTime = DateTime.Now.AddDays(-1).ToString(); g.LoginAmount = 6; });
            Assert.Equal("领取", Find(Cam + "Panel_Login/buttonLingQu/Label").GetComponent<UILabel>().text);
            Tap(Cam + "Panel_Login/buttonLingQu");
            Assert.Equal(30, Global.Instance.DiamondCount);
            Assert.Equal(7, Global.Instance.LoginAmount);
            Assert.Equal(DateTime.Today, DateTime.Parse(Global.Instance.LastLoginTime).Date);
            Tap(Cam + "Panel_Login/buttonLingQu");
            Wait(1);
            Assert.False(Active(Cam + "Panel_Login"));
            Tap(Select + "/Container/Container_down/ButtonBack");
            Wait(1);
            Tap(Cam + "Panel_Cover/startButton");
            Wait(0.5f);
            Assert.False(Active(Cam + "Panel_Login"));
        }

        [Fact]
        public void FreeDiamondTabsSwitchCalendarAndGiftCode()
        {
            ToLevelSelect(g => g.LoginAmount = 3);
            Tap(Select + "/Container/Container_down/ButtonFreeDiamond");
            const string Free = Cam + "Panel_FreeDiamond/Container/";
            Assert.True(Active(Free + "Panel_LIPinMa") && !Active(Free + "Panel_Login_FreeDiamond"));
            Tap(Free + "ButtonLoginBounds");
            Assert.False(Active(Free + "Panel_LIPinMa"));
            Assert.True(Active(Free + "Panel_Login_FreeDiamond/YiLingQus2") && !Active(Free + "Panel_Login_FreeDiamond/YiLingQus3"));
            Assert.Equal("ui_lxdl", Find(Free + "Panel_Login_FreeDiamond/backgrounds3").GetComponent<UISprite>().spriteName);
            Tap(Free + "ButtonLIPin");
            Assert.True(Active(Free + "Panel_LIPinMa") && !Active(Free + "Panel_Login_FreeDiamond"));
            Tap(Free + "ButtonBack");
            Assert.True(Active(Select) && Active(Cam + "Panel_Account") && !Active(Cam + "Panel_FreeDiamond"));
        }

        [Fact]
        public void ChapterSwipesThenSecondTapOnStageOpensPropScreen()
        {
            ToLevelSelect(g => g.UnLockLevel = 16);
            GameObject pages = Find(Pages);
            Assert.Equal(-600f, pages.transform.localPosition.x);
            UICamera.Press(pages, true);
            UICamera.Drag(pages, new Vector2(30, 0));
            Wait(2);
            Assert.InRange(pages.transform.localPosition.x, -1f, 1f);
            Assert.Equal("第1章 初露锋芒", Find(Pages + "/levelName").GetComponent<UILabel>().text);
            Tap(Level(2));
            Assert.Equal(1, Global.Instance.CurCheckedLevel);
            Assert.True(Active(Select));
            Tap(Level(2));
            Wait(0.4f);
            Assert.True(Active(Cam + "Panel_Prop") && !Active(Select));
        }

        [Fact]
        public void StartStopsAtUsedUpAttemptsThenAtLowPower()
        {
            ToLevelSelect(g => { g.UnLockLevel = 44; PassesUsedToday(g, 44); g.DiamondCount = 19; });
            Tap(Level(45));
            Assert.True(Active(Cam + "Panel_TiaoZhanCiShuBuZu"));
            Assert.Equal("20", Find(Cam + "Panel_TiaoZhanCiShuBuZu/DiamondNum").GetComponent<UILabel>().text);
            Tap(Cam + "Panel_TiaoZhanCiShuBuZu/ButtonBuy");
            Assert.Contains("Billing: Diamond850 unpaid", Log);
            Assert.Equal(19, Global.Instance.DiamondCount);
            Assert.Equal(2, Global.Instance.GetCurrentPassNumber(44));
            Tap(Level(44));
            Tap(Level(44));
            Assert.True(Active(Cam + "Panel_ZhanLiBuZu") && Active(Select));
        }

        [Fact]
        public void BuyingAttemptsResetsTheCounterAndOpensPropScreen()
        {
            ToLevelSelect(g => { g.UnLockLevel = 15; PassesUsedToday(g, 15); g.DiamondCount = 20; });
            Tap(Level(16));
            Assert.Equal("15", Find(Cam + "Panel_TiaoZhanCiShuBuZu/DiamondNum").GetComponent<UILabel>().text);
            Tap(Cam + "Panel_TiaoZhanCiShuBuZu/ButtonBuy");
            Assert.Equal(5, Global.Instance.DiamondCount);
            Assert.Equal(0, Global.Instance.GetCurrentPassNumber(15));
            Assert.True(Active(Cam + "Panel_Prop") && !Active(Select) && !Active(Cam + "Panel_TiaoZhanCiShuBuZu"));
        }

        [Fact]
        public void PartsBuildTianQiOnLevelSelectAndHuanYingInGarage()
        {
            ToLevelSelect(g => { g.GetCatClawFlagement = 8; g.GetCatCaononFlagement = 3; g.GetLenpardMetalFlagmentNum = 8; g.GetLenpardCannonFlagmentNum = 3; });
            Tap(Select + "/UIhechenglanse/btHechengPengpengmiao");
            Assert.Equal(1, Global.Instance.GetTankLevel(EnumData.HeroTank.TianQi));
            Assert.Equal("砰砰喵", Find(Cam + "Panel_OpenTank/tankname").GetComponent<UILabel>().text);
            Assert.True(Active(Cam + "Panel_OpenTank/TK_shanmao"));
            Tap(Select + "/Container/Container_right/ButtonTank");
            Wait(0.4f);
            Tap(Cam + "Panel_Tank/btBuyLieBao");
            Assert.Equal(1, Global.Instance.GetTankLevel(EnumData.HeroTank.HuanYing));
            Assert.True(Active(Cam + "Panel_OpenTank/KT_T90") && !Active(Cam + "Panel_OpenTank/TK_shanmao"));
        }

        [Fact]
        public void PartsAboveMaximumAreClampedAndShortPartsBuildNothing()
        {
            ToLevelSelect(g => { g.GetCatClawFlagement = 9; g.GetCatCaononFlagement = 3; g.GetLenpardMetalFlagmentNum = 7; g.GetLenpardCannonFlagmentNum = 3; });
            Assert.Equal(8, Global.Instance.GetCatClawFlagement);
            Assert.True(Active(Select + "/UIhechenglanse/btHechengPengpengmiao"));
            Assert.False(Active(Select + "/UIhechenglanseLiebao/Bthechengliebao"));
            Tap(Select + "/Container/Container_right/ButtonTank");
            Wait(0.4f);
            Tap(Cam + "Panel_Tank/btBuyLieBao");
            Assert.Equal(0, Global.Instance.GetTankLevel(EnumData.HeroTank.HuanYing));
            Assert.True(Active(Cam + "Panel_Tank/UIFlagmengBuZu") && !Active(Cam + "Panel_OpenTank"));
        }

        [Fact]
        public void LightningRefillsToFiveThenLaunchLoadsTheBattle()
        {
            ToLevelSelect(g => { g.LightingCount = 4; g.LastLightingTime = DateTime.Now.AddMinutes(-5).ToString(); });
            Tap(Level(1));
            Wait(0.4f);
            Assert.Equal(5, Global.Instance.LightingCount);
            Assert.True(Active(Cam + "Panel_Prop/Lighting/stars4"));
            Tap(Cam + "Panel_Prop/startButton");
            Wait(1.9f);
            Assert.False(Active(Cam + "Panel_Prop/Lighting/bigLighting"));
            Assert.Equal("Main", Player.LoadedScene);
            Wait(0.2f);
            Assert.Equal("Level1", Player.LoadedScene);
            Assert.DoesNotContain(Log, l => l.Contains("Exception:"));
        }

        [Fact]
        public void LaunchWithoutLightningOpensTheShop()
        {
            ToLevelSelect(g => { g.LightingCount = 0; g.LastLightingTime = DateTime.Now.ToString(); });
            Tap(Level(1));
            Wait(0.4f);
            Tap(Cam + "Panel_Prop/startButton");
            Wait(2.5f);
            Assert.True(Active(Cam + "Panel_Shop"));
            Assert.Equal("Main", Player.LoadedScene);
        }
    }
}
