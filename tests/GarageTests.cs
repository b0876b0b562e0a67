/*
 * Drives the garage, the prop screen, the activeness panel, the first-run guide arrows and the
 * help panel through taps, then checks labels, save values and which objects are active. Labels
 * are read through Text, which fails when the object is missing, while Shown only reports
 * presence. Saves are set either through the saves callback, before the menus read them, or
 * directly on G between taps, with panels closed and reopened where a new value must appear.
 * Restart rebuilds the world but keeps the saves, which is how the guide test checks what is
 * remembered.
 */
using EnumData;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    // The garage, tank upgrades, GangTieXia, the prop screen, activeness rewards, the first-run guides and the help pages.
    public class GarageTests : GameTest
    {
        /// <summary>
        /// Path prefixes for the garage panel, its line of tank picker buttons and the prop screen.
        /// </summary>
        const string Tank = Ui + "Panel_Tank/", Line = Tank + "ObjUITankLine/", Prop = Ui + "Panel_Prop/";

        /// <summary>
        /// Goes through Find, so a missing or inactive label fails the test instead of reading as
        /// empty text.
        /// </summary>
        static string Text(string path) { return Find(path).GetComponent<UILabel>().text; }

        /// <summary>
        /// Taps the garage start button and waits 0.4 s for the prop screen to come up.
        /// </summary>
        void ToProp(System.Action<Global> saves = null)
        {
            ToGarage(saves);
            Tap(Tank + "down/ButtonStart");
            Wait(0.4f);
        }

        [Fact]
        public void GarageBrowsesShowsStatsPicksOwnedTankAndStarts()
        {
            ToGarage();
            // Reads the name, the level as "1/10", hp 160 and attack 22 of the tank selected on
            // entry.
            Assert.Equal(new[] { "灰熊坦克", "1/10", "160", "22" }, new[] { Text(Tank + "tankName"), Text(Tank + "tankMaxLevel"), Text(Tank + "tankHp"), Text(Tank + "tankAttack") });
            // bg_small02's tank isn't owned yet: its stats show with level "0/30", but
            // CurCheckedTank stays HuiXiong and the start button is hidden.
            Tap(Line + "bg_small02");
            Assert.Equal("砰砰喵", Text(Tank + "tankName"));
            Assert.Equal("0/30", Text(Tank + "tankMaxLevel"));
            Assert.Equal(HeroTank.HuiXiong, G.CurCheckedTank);
            Assert.False(Shown(Tank + "down/ButtonStart"));
            // btton_fangfajing03 opens the show view in place of the tank line.
            Tap(Line + "btton_fangfajing03");
            Assert.True(Shown(Tank + "ObjUITankShow") && !Shown(Tank + "ObjUITankLine"));
            Assert.Equal("猎豹坦克", Text(Tank + "tankName"));
            Tap(Tank + "down/ButtonBack");
            // Once TianQi has level 1, the same bg_small02 tap selects it, so that button picks
            // TianQi.
            G.SetTankLevel(HeroTank.TianQi, 1);
            Tap(Line + "bg_small02");
            Assert.Equal(HeroTank.TianQi, G.CurCheckedTank);
            Assert.True(Shown(Tank + "UIFight02"));
            Tap(Tank + "down/ButtonStart");
            Wait(0.4f);
            Assert.False(Shown(Ui + "Panel_Tank"));
            Assert.Equal("砰砰喵", Text(Prop + "tankName"));
            // The tank models are all inactive while the prop screen is up; back in the garage
            // exactly one is active.
            GameObject[] models = UIManager.Instance.tankGUI.GetComponent<UITank>().tanks;
            Assert.DoesNotContain(models, m => m.activeSelf);
            Tap(Prop + "Container_down/ButtonBack");
            Tap(Ui + "Panel_LevelSelect/Container/Container_right/ButtonTank");
            Wait(0.4f);
            Assert.Single(models, m => m.activeSelf);
            NoExceptions();
        }

        [Fact]
        public void GarageStartChecksAttemptsThenPower()
        {
            // Level 44 is unlocked with its attempts used up, and start shows the attempts panel
            // but not the power panel, so attempts are checked first.
            ToGarage(g => g.UnLockLevel = 44);
            G.SetCurrentPassNumber(44, G.MaxPassNumber(44));
            Tap(Tank + "down/ButtonStart");
            Assert.True(Shown(Ui + "Panel_TiaoZhanCiShuBuZu"));
            Assert.False(Shown(Ui + "Panel_ZhanLiBuZu"));
            // With attempts reset to 0, the power check fails instead: its panel shows over the
            // garage and the prop screen isn't reached.
            G.SetCurrentPassNumber(44, 0);
            Tap(Tank + "down/ButtonStart");
            Wait(0.4f);
            Assert.True(Shown(Ui + "Panel_ZhanLiBuZu") && Shown(Ui + "Panel_Tank"));
            Assert.False(Shown(Ui + "Panel_Prop"));
        }

        [Fact]
        public void UpgradeTakesGoldTo19ThenDiamondsAndShortageOpensVipPack()
        {
            // GangTieXia starts at 19 with exactly the 13300 gold its next upgrade costs. With the
            // wish save set, HuanYing already reads hp level 40 before any tap.
            ToGarage(g => { g.SetTankLevel(HeroTank.GangTieXia, 19); g.GoldCount = 13300; g.DiamondCount = 30; g.WishGod = Wish.TankHuanYing.ToString(); });
            Assert.Equal(40, G.GetTankHpLevel(HeroTank.HuanYing));
            Tap(Line + "bg_small06");
            Assert.Equal("13300", Text(Tank + "upgrade/buyPrice"));
            // Going from 19 to 20 takes all 13300 gold and leaves the 30 diamonds, after which the
            // price icon switches to diamonds.
            Tap(Tank + "upgrade");
            Assert.Equal(new[] { 20, 2, 2, 0, 30 }, new[] { G.GetTankLevel(HeroTank.GangTieXia), G.GetTankHpLevel(HeroTank.GangTieXia), G.GetTankATKLevel(HeroTank.GangTieXia), G.GoldCount, G.DiamondCount });
            Assert.Equal("diamond_small", Find(Tank + "upgrade/buyIco").GetComponent<UISprite>().spriteName);
            // Going from 20 to 21 costs the 30 diamonds, leaving 0.
            Tap(Tank + "upgrade");
            Assert.Equal(new[] { 21, 0 }, new[] { G.GetTankLevel(HeroTank.GangTieXia), G.DiamondCount });
            // Short of 30 diamonds: the small-shortage offer (the unlock price 2680 gave the big one).
            Tap(Tank + "upgrade");
            Assert.Equal(21, G.GetTankLevel(HeroTank.GangTieXia));
            // The refused upgrade makes GetNumforGoldOut read 1 and opens the VIP pack; claiming
            // it unpaid logs "Billing: VIP unpaid" and grants nothing.
            Assert.Equal(1, G.GetNumforGoldOut);
            Tap(Ui + "Panel_LiBao_VIP/bt_lingQu");
            Assert.Contains("Billing: VIP unpaid", Log);
            Assert.Equal(0, G.DiamondCount);
            NoExceptions();
        }

        [Fact]
        public void GangTieXiaUnlocksFor2680Diamonds()
        {
            // One diamond short of 2680 opens the VIP pack and leaves the tank locked.
            ToGarage(g => g.DiamondCount = 2679);
            Tap(Tank + "UIgangtiexiaBuy");
            Assert.True(Shown(Ui + "Panel_LiBao_VIP"));
            Assert.Equal(0, G.GetTankLevel(HeroTank.GangTieXia));
            // With 2700 diamonds the unlock leaves 20 and swaps the buy marker for the owned one.
            G.DiamondCount = 2700;
            Tap(Tank + "UIgangtiexiaBuy");
            Assert.Equal(new[] { 1, 20 }, new[] { G.GetTankLevel(HeroTank.GangTieXia), G.DiamondCount });
            Assert.True(Shown(Tank + "UIgangtiexiaYongyou") && !Shown(Tank + "UIgangtiexiaBuy"));
            Assert.Equal("钢铁英雄", Text(Tank + "tankName"));
            NoExceptions();
        }

        [Fact]
        public void PropScreenBuysWithDiamondsUpTo9999AndWishes()
        {
            // Bombers start one below the 9999 cap. The four buys, one tap each, spend exactly the
            // 22 diamonds: bombers reach 9999 and the other three read 4.
            ToProp(g => { g.Bombers = 9998; g.DiamondCount = 22; g.GoldCount = 600; });
            foreach (string b in new[] { "buttonBomber", "buttonXiongBao", "buttonCannon", "buttonTieQiao" })
                Tap(Prop + b);
            Assert.Equal(new[] { 9999, 4, 4, 4, 0 }, new[] { G.Bombers, G.XiongBaos, G.Cannons, G.BuyedTieQiao, G.DiamondCount });
            // At the cap the bomber button is hidden while its count label shows 9999.
            Assert.False(Shown(Prop + "buttonBomber"));
            Assert.Equal("9999", Text(Prop + "bomberNum"));
            // With 0 diamonds a further buy opens the VIP pack and cannons stay at 4.
            Tap(Prop + "buttonCannon");
            Assert.True(Shown(Ui + "Panel_LiBao_VIP"));
            Assert.Equal(4, G.Cannons);
            // Two wish taps take gold from 600 to 0, add 10 activeness and leave a non-empty wish
            // in both the save and the label.
            Tap(Prop + "buttonWish");
            Tap(Prop + "buttonWish");
            Assert.Equal(new[] { 0, 10 }, new[] { G.GoldCount, G.CurActiveness });
            Assert.NotEqual("", G.WishGod);
            Assert.NotEqual("", Text(Prop + "wishLabel"));
            NoExceptions();
        }

        [Fact]
        public void ActivenessAddsUpAndEachRewardIsClaimedOnce()
        {
            ToLevelSelect();
            G.task01TankNumber = 30;
            G.task03LevelOverTimes = 1;
            // 30 tanks and one finished level read as "1/5" on the first task and 10 activeness in
            // the title.
            Tap(Ui + "Panel_LevelSelect/Container/Container_down/ButtonActiveness");
            string panel = Ui + "Panel_Activeness/";
            Assert.Equal("今日活跃达成 10/100", Text(panel + "title"));
            Assert.Equal("1/5", Text(panel + "task01Times"));
            // At 10 activeness the claim grants nothing, and LingquBoundsLevel stays 0.
            Tap(panel + "buttonLingQu");
            Assert.Equal(0, G.LingquBoundsLevel);
            G.task01TankNumber = 60;
            G.task03LevelOverTimes = 2;
            // The panel is closed and reopened so that it shows the new counters, here 20
            // activeness.
            Tap(panel + "ButtonBack");
            Tap(Ui + "Panel_LevelSelect/Container/Container_down/ButtonActiveness");
            Assert.Equal("今日活跃达成 20/100", Text(panel + "title"));
            // At 20 the claim opens a confirmation whose yes button takes the tier to 1 and gives
            // 300 gold. Claiming again straight away changes nothing, so each tier is claimed
            // once.
            Tap(panel + "buttonLingQu");
            Tap(Ui + "Panel_ActivenessBounds/ButtonYes");
            Assert.Equal(new[] { 1, 300 }, new[] { G.LingquBoundsLevel, G.GoldCount });
            Tap(panel + "buttonLingQu");
            Assert.Equal(1, G.LingquBoundsLevel);
            G.CurActiveness = 100;
            Tap(panel + "ButtonBack");
            Tap(Ui + "Panel_LevelSelect/Container/Container_down/ButtonActiveness");
            // At 100 the four remaining tiers are claimed with one tap each, adding 500 gold (300
            // → 800), 30 diamonds and 40 lightning. After that the claim button is hidden.
            for (int i = 0; i < 4; i++)
                Tap(panel + "buttonLingQu");
            Assert.Equal(new[] { 5, 800, 30, 40 }, new[] { G.LingquBoundsLevel, G.GoldCount, G.DiamondCount, G.LightingCount });
            Assert.False(Shown(panel + "buttonLingQu"));
            NoExceptions();
        }

        [Fact]
        public void FirstRunGuidesShowOnceAndAreRemembered()
        {
            string arrows = Ui + "Panel_Guide/";
            // The select-start arrow shows on level select, hides in the garage and shows again on
            // the prop screen.
            ToLevelSelect();
            Assert.True(Shown(arrows + "jiantouForSelectStart"));
            Tap(Ui + "Panel_LevelSelect/Container/Container_right/ButtonTank");
            Wait(0.4f);
            Assert.False(Shown(arrows + "jiantouForSelectStart"));
            Tap(Tank + "down/ButtonStart");
            Wait(0.4f);
            Assert.True(Shown(arrows + "jiantouForSelectStart"));
            // Restart keeps the saves. With level 1 unlocked and 100 gold, the garage shows the
            // upgrade arrow over a dark background, and one upgrade removes both.
            Restart();
            ToGarage(g => { g.UnLockLevel = 1; g.GoldCount = 100; });
            Assert.True(Shown(arrows + "jiantouForTankUp") && Shown(Tank + "blackBgForGuide"));
            Tap(Tank + "upgrade");
            Assert.False(Shown(arrows + "jiantouForTankUp") || Shown(Tank + "blackBgForGuide"));
            // After a second restart the prop screen shows none of the three arrows, so each
            // finished guide is remembered.
            Restart();
            ToProp();
            Assert.False(Shown(arrows + "jiantouForSelectStart") || Shown(arrows + "jiantouForTankUp") || Shown(arrows + "jiantouForSelectUp"));
            NoExceptions();
        }

        [Fact]
        public void HelpOpensAndPagesWithDrags()
        {
            ToTitle();
            Tap(Ui + "Panel_Cover/help");
            GameObject help = Find(Ui + "Panel_Help");
            // Each drag is a press, two moves of 30 units and a release: two pages left, then one
            // back to the right.
            foreach (float dx in new[] { -30f, -30f, 30f })
            {
                UICamera.Press(help, true);
                UICamera.Drag(help, new Vector2(dx, 0));
                UICamera.Drag(help, new Vector2(dx, 0));
                UICamera.Press(help, false);
            }
            // Two seconds let the panel settle; the net move of one page left ends near x = -1000,
            // with point02 showing choose_2.
            Wait(2);
            Assert.InRange(help.transform.localPosition.x, -1001f, -999f);
            Assert.Equal("choose_2", help.GetComponent<HelpUIMove>().point02.spriteName);
            // Closing deactivates the help panel object itself.
            Tap(Ui + "Panel_Help/ButtonClose");
            Assert.False(help.activeSelf);
            NoExceptions();
        }
    }
}
