/*
 * Drives the running game through its menu keys, pickups and panels, and checks the battle's state
 * after each step. Each test starts a level with Play and a setup of the save, then alternates
 * waits or single frames with assertions, and ends with NoExceptions. Clear and ClearToBoss zero
 * the Hp of ordinary tanks in 0.1 s rounds until a goal holds. Key taps a menu button and runs one
 * frame, and Drive holds one until the tank's position passes a test. AssertWon checks the win and
 * its result panel, and Flip checks one reward card's prize against the GoldShare and Diamonds
 * tables.
 */
using System.Linq;
using Host;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    // The rest of the battle: bosses, item keys, pickups, the tower, the emergency pack, the paid revive and the reward cards.
    public class BattleExtrasTests : GameTest
    {
        /// <summary>
        /// Path prefix of the game menu's buttons, shared by Key, Drive and the emergency pack's
        /// Tap.
        /// </summary>
        const string Keys = Ui + "Panel_GameMenu/";

        // Ordinary tanks fall as they come out, until the goal is met.
        static void Clear(System.Func<bool> done)
        {
            // Capped at 100 rounds, so a goal that never comes ends the loop and the assertion
            // below fails instead of hanging.
            for (int i = 0; i < 100 && !done(); i++)
            {
                Wait(0.1f);
                // Bosses are skipped, so ClearToBoss stops with the boss still alive for the test
                // to fight.
                foreach (NpcAI ai in Npcs().Where(t => !t.IsBoss)) ai.Hp = 0;
            }
            Assert.True(done());
        }

        /// <summary>
        /// The boss's arrival is taken as the warning object going active.
        /// </summary>
        static void ClearToBoss() { Clear(() => PrefabManager.Instance.warning.activeSelf); }

        static void Key(string button)
        {
            GameObject go = Find(Keys + button);
            // A press and release make one tap; the frame after it lets the key's effect show
            // before the caller asserts.
            UICamera.Press(go, true);
            UICamera.Press(go, false);
            Player.Frame();
        }

        // Holds a direction key until the tank's place meets the goal.
        static void Drive(string button, System.Func<Vector3, bool> there)
        {
            GameObject go = Find(Keys + button);
            UICamera.Press(go, true);
            // At most 300 frames; the key is released either way, and the caller's assertions
            // decide whether the goal was met.
            for (int i = 0; i < 300 && !there(Hero.Instance.transform.position); i++) Player.Frame();
            UICamera.Press(go, false);
        }

        void AssertWon()
        {
            Assert.Equal(0, NpcManager.NpcTotalCount);
            Assert.Equal(EnumData.OverKind.Win, G.overKind);
            // Just over 3 s, so the result panel has had time to open before it is checked.
            Wait(3.1f);
            Assert.True(UIManager.Instance.overGUI.activeSelf);
            NoExceptions();
        }

        [Fact]
        public void SmallBossComesLastWithWarningAndCameraAndItsKillWins()
        {
            Play(4, g => g.Guide_Bombers = true);
            ClearToBoss();
            NpcAI boss = Npcs().Single();
            Assert.True(boss.IsBoss);
            Assert.NotNull(boss.GetComponent<NpcAIXiaoBoss>());
            GameObject feature = G.Feature;
            Vector3 spawn = feature.transform.position;
            // The feature object marks where the boss came out, which must be one of the level's
            // spawn points.
            Assert.Contains(spawn, BattleScene.SpawnPoints);
            Wait(1.8f);
            Vector3 cam = Camera.main.transform.position;
            // Compared to one decimal place and only in x and z, since the camera sits above the
            // spawn point.
            Assert.Equal(spawn.x, cam.x, 1);
            Assert.Equal(spawn.z, cam.z, 1);
            Wait(0.3f);
            Assert.Null(G.Feature);
            // Unity's overloaded equality makes a destroyed object compare equal to null, even
            // though the local reference is still held.
            Assert.True(feature == null);

            // Its cycle, the tank kept under its shield: the dull phase stops time for 3 s, then
            // its effect blinks 0.8 s and a full 10 s chase comes before the next one.
            System.Func<bool, float> until = stop =>
            {
                // Runs frames until the TimeStop flag equals stop, for at most 12 s at 60 frames a
                // second, and returns the game time taken.
                float start = Time.time;
                for (int i = 0; i < 60 * 12 && G.TimeStop != stop; i++)
                {
                    // Set again every frame so the tank stays shielded for the whole cycle.
                    G.BaoHuZhao = true;
                    Player.Frame();
                }
                return Time.time - start;
            };
            // The first call only syncs to the start of a dull phase, so the next two measure
            // whole phases.
            until(true);
            Assert.InRange(until(false), 2.9f, 3.1f);
            // 0.8 s of blinking plus the 10 s chase gives 10.8 s, checked within 0.1 s either way.
            Assert.InRange(until(true), 10.7f, 10.9f);

            boss.Hp = 0;
            AssertWon();
        }

        [Fact]
        public void BigBossComesLastFightsAndItsKillWins()
        {
            Play(29);
            ClearToBoss();
            GameObject go = GameObject.FindGameObjectWithTag("Boss");
            NpcBossAI boss = go.GetComponent<NpcBossAI>();
            Assert.NotNull(go.GetComponent<Boss02>());
            // The boss starts at the full Hp configured for Boss02.
            Assert.Equal(TankData.Instance.Boss02HP, boss.Hp);
            Assert.NotNull(G.Feature);
            Vector3 start = go.transform.position;
            bool fired = false;
            // Over 4 s in 0.1 s steps, the boss must fire at least once and move more than one
            // unit from where it arrived.
            for (int i = 0; i < 40; i++)
            {
                Wait(0.1f);
                fired |= GameObject.FindGameObjectsWithTag("NpcBullet").Length > 0;
            }
            Assert.True(fired);
            Assert.True((go.transform.position - start).magnitude > 1f);

            // A healing tower's shot mends the boss up to its full Hp, no further.
            GameObject heal = new GameObject("heal");
            heal.tag = "GuangLingTaBullet";
            heal.AddComponent<BoxCollider>().isTrigger = true;
            heal.AddComponent<Tsuihikidan>().ATK = 100;
            heal.transform.position = go.transform.position;
            Player.Frame();
            Assert.Equal(boss.maxHp, boss.Hp);

            boss.Hp = 0;
            AssertWon();
        }

        [Fact]
        public void BomberKillsTheTanksTakesAFifthOffABossAndWithNoneLeftOpensThePack()
        {
            // Two bombers: one clears the first wave and one is left for the boss, so a third
            // press finds none.
            Play(4, g => { g.Guide_Bombers = true; g.Bombers = 2; });
            Wait(1f);
            Key("ButtonBomber");
            Assert.Equal(1, G.Bombers);
            Assert.True(G.GamePause);
            // The plane flies up the map; the tanks out when it is over them all fall.
            Transform plane = GameObject.Find("Bomber/Bombers").transform;
            NpcAI[] tanks = null;
            int total = 0;
            // The tanks and total are read before each frame, so after the loop they hold the last
            // state before the plane passed z = 20.
            for (int i = 0; i < 200 && plane.position.z < 20; i++)
            {
                tanks = Npcs();
                total = NpcManager.NpcTotalCount;
                Player.Frame();
            }
            Wait(0.1f);
            Assert.NotEmpty(tanks);
            Assert.All(tanks, t => Assert.True(t == null));
            // The total may also have dropped by tanks that were still waiting to come out, hence
            // at most rather than equal.
            Assert.True(NpcManager.NpcTotalCount <= total - tanks.Length);
            Assert.False(G.GamePause);

            Wait(2f);
            ClearToBoss();
            NpcAI boss = Npcs().Single();
            Key("ButtonBomber");
            Wait(2.2f);
            // A fifth off: with a MaxHp of 100 the boss ends at 80, compared to one decimal place.
            Assert.Equal(boss.MaxHp * 0.8f, boss.Hp, 1);

            Wait(2f);
            Key("ButtonBomber");
            // With no bombers left, the key opens the prop pack instead of a strike.
            Assert.True(UIManager.Instance.propLiBao.activeSelf);

            // The big boss, driven by Boss02, takes a fifth too; a strike made before it came doesn't reach it.
            Play(29, g => g.Bombers = 2);
            Wait(1f);
            Key("ButtonBomber");
            Wait(4f);
            ClearToBoss();
            NpcBossAI bigBoss = GameObject.FindGameObjectWithTag("Boss").GetComponent<NpcBossAI>();
            Key("ButtonBomber");
            Wait(2.2f);
            Assert.Equal(0, G.Bombers);
            // Still exactly four fifths: the strike made in the first 5 s took nothing off the
            // boss that came later.
            Assert.Equal(bigBoss.maxHp * 0.8f, bigBoss.Hp, 1);
            NoExceptions();
        }

        [Fact]
        public void ShovelMissileAndRageKeysSpendTheirItemAndWork()
        {
            // Nine missiles, so each shot taken below can be counted off the stock.
            Play(0, g => g.Cannons = 9);
            Wait(0.5f);
            PropTieQiao wall = GameObject.Find("Map/Rampart/Rampart0").GetComponent<PropTieQiao>();
            Key("ButtonTieQiao");
            Assert.Equal(2, G.BuyedTieQiao);
            Assert.True(wall.tieBox.activeSelf);

            Key("ButtonXiongBao");
            Assert.True(UIGame.Instance.promptTieQiao.activeSelf);
            Assert.Equal(2, G.XiongBaos);
            Assert.True(Hero.Instance.effectKuangBao.activeSelf);
            // While the rage lasts, the fire rate is the one kept for the medal.
            Assert.Equal(TankData.Instance.FireForXunZhang, G.FireForCheck);

            // Driven onto the middle lane, the tank fires the missile up it when a tank runs down the lane: that tank falls.
            Drive("ButtonForward", h => h.z >= -7.5f);
            Drive("ButtonRight", h => h.x >= 0);
            Key("ButtonForward");
            var lastX = new System.Collections.Generic.Dictionary<NpcAI, float>();
            int shots = 0;
            // Runs until one tank has fallen, that is, the count drops below the level's number,
            // for at most 1200 frames.
            for (int i = 0; i < 1200 && NpcManager.NpcTotalCount == LevelData.levelNpcCout[0]; i++)
            {
                Player.Frame();
                bool lined = false;
                foreach (NpcAI t in Npcs())
                {
                    float x = t.transform.position.x, was;
                    // A tank is lined up when it is within 0.3 of x = 0 and its x did not change
                    // since the last frame; for example, x 0.1 on two frames in a row counts.
                    lined |= Mathf.Abs(x) < 0.3f && lastX.TryGetValue(t, out was) && was == x;
                    lastX[t] = x;
                }
                // Fires only when no missile is in flight, so that every shot counted is a real
                // launch.
                if (lined && GameObject.FindGameObjectWithTag("cannon") == null)
                {
                    Key("ButtonCannon");
                    shots++;
                }
            }
            Assert.Equal(LevelData.levelNpcCout[0] - 1, NpcManager.NpcTotalCount);
            // Each shot spends one missile, so 2 shots leave 7, and the label shows the same
            // count.
            Assert.Equal(9 - shots, G.Cannons);
            Assert.Equal(G.Cannons.ToString(), UIGame.Instance.cannons.text);

            Wait(10f);
            Assert.False(G.XunZhang);
            Assert.False(Hero.Instance.effectKuangBao.activeSelf);
            // The rage is over after 10 s, but the shovel's wall is only checked gone after 20 s.
            Wait(10f);
            Assert.False(G.TieQiao);
            Assert.False(wall.tieBox.activeSelf);
            NoExceptions();
        }

        [Fact]
        public void PickupsStartTheirEffectAndPromptAndTheTimedOnesEnd()
        {
            Play(13);
            Wait(0.5f);
            NpcAI[] tanks = Npcs();
            Assert.NotEmpty(tanks);
            // No prompt is awaited for the kill-all pickup; it removes the tanks on the field
            // while more are still to come.
            Pick(TagData.tag_PropShaQuanPing, null);
            Assert.All(tanks, t => Assert.True(t == null));
            Assert.True(NpcManager.NpcTotalCount > 0);

            Wait(3f);
            Assert.False(G.BaoHuZhao);
            // A quarter of full Hp, so the Hp pack's effect shows: the tank must end at three
            // quarters.
            Hero.Instance.Hp = G.TankHpForCheck / 4f;
            UIGame ui = UIGame.Instance;
            Pick(TagData.tag_PropTimeStop, ui.promptTimeStop);
            Assert.True(G.TimeStop);
            // Positions taken right after the time stop; comparing them after the other pickups
            // shows that no enemy moved.
            Vector3[] still = Npcs().Select(t => t.transform.position).ToArray();
            Pick(TagData.tag_PropBaoHu, ui.promptBaoHuZhao);
            Assert.True(G.BaoHuZhao);
            Assert.True(Hero.Instance.effectBaoHuZhao.activeSelf);
            Pick(TagData.tag_PropHpPackage, ui.promptHpBack);
            Assert.Equal(G.TankHpForCheck * 0.75f, Hero.Instance.Hp);
            Pick(TagData.tag_PropXunZhang, ui.promptXunZhang);
            Assert.True(Hero.Instance.effectKuangBao.activeSelf);
            Pick(TagData.tag_PropTieQiao, ui.promptTieQiao);
            Assert.True(Shown("Map/Rampart/Rampart2/tieBox"));
            Assert.NotEmpty(still);
            Assert.Equal(still, Npcs().Select(t => t.transform.position).ToArray());

            Wait(10f);
            Assert.False(G.TimeStop);
            Assert.False(G.BaoHuZhao);
            Assert.False(Hero.Instance.effectBaoHuZhao.activeSelf);
            Assert.False(G.XunZhang);
            // The shovel's wall outlasts the 10 s in which the time stop, shield and medal all
            // end.
            Assert.True(G.TieQiao);
            NoExceptions();
        }

        // The tank runs over a pickup; its prompt shows, and goes when its animation would end.
        static void Pick(string tag, GameObject prompt)
        {
            // The tank is put on the pickup; 0.05 s later the pickup must be hidden.
            Hero.Instance.transform.position = Find("Map/Props/" + tag).transform.position;
            Wait(0.05f);
            Assert.False(Shown("Map/Props/" + tag));
            if (prompt == null) return;
            // A prompt waits while another is up, then shows and hides itself.
            for (int i = 0; i < 30 && !prompt.activeSelf; i++) Wait(0.1f);
            Assert.True(prompt.activeSelf);
        }

        [Fact]
        public void TowerFirstBuildOnTheGuideIsFreeThenTenDiamondsAndTooFewOpensVip()
        {
            // 15 diamonds: a 10-diamond build leaves 5, too few for the next one.
            Play(3, g => g.DiamondCount = 15);
            Assert.True(UIGame.Instance.blackCiBaoTa.activeSelf);
            // The battle does not run while the tower's guide is shown.
            Assert.False(G.GameingA);
            GameObject tower = Find("CiBaoTa").transform.Find("Tower").gameObject;
            GameObject panel = UIManager.Instance.ciBaoTaGUI;
            UICiBaoTa build = panel.GetComponent<UICiBaoTa>();

            Tap("CiBaoTa");
            Assert.True(panel.activeSelf);
            // The first build on the guide shows the free-trial text as its price.
            Assert.Equal("免费试用", build.price.text);
            Tap(Ui + "Panel_CiBaoTa/ButtonBuild");
            Assert.True(tower.activeSelf);
            Assert.False(panel.activeSelf);
            Assert.True(G.Guide_CiBaoTa);
            Assert.True(G.GameingA);
            // The free build leaves the 15 diamonds untouched.
            Assert.Equal(15, G.DiamondCount);

            Tap("CiBaoTa");
            Assert.Equal("x10", build.price.text);
            Tap(Ui + "Panel_CiBaoTa/ButtonBuild");
            Assert.Equal(5, G.DiamondCount);
            Assert.False(panel.activeSelf);

            Tap("CiBaoTa");
            Tap(Ui + "Panel_CiBaoTa/ButtonBuild");
            Assert.Equal(5, G.DiamondCount);
            // With 5 diamonds against a price of 10, nothing is spent, the build panel stays open
            // and the VIP pack opens over it.
            Assert.True(panel.activeSelf);
            Assert.True(UIManager.Instance.liBao_VIP.activeSelf);
            NoExceptions();
        }

        [Fact]
        public void EmergencyPackShowsBelowHalfHpAndOpensThePropPack()
        {
            Play(0);
            GameObject button = UIGame.Instance.buttonPropLiBao;
            Hero.Instance.Hp = G.TankHpForCheck * 0.6f;
            // Hidden at 60% of full Hp and shown at 40%, so the threshold lies between them.
            Assert.False(button.activeSelf);
            Hero.Instance.Hp = G.TankHpForCheck * 0.4f;
            Assert.True(button.activeSelf);
            Tap(Keys + "buttonPropLiBao");
            Assert.True(UIManager.Instance.propLiBao.activeSelf);
            // The game is slowed to 0.01 while the pack is open.
            Assert.Equal(0.01f, Time.timeScale);
            NoExceptions();
        }

        [Fact]
        public void PaidReviveBringsTheTankBackOnlyWhenPaid()
        {
            // With no free revives left, the panel offers the paid revive.
            Play(0, g => { g.Guide_Revive = true; g.FreeRevive = 0; });
            Hero.Instance.Hp = 0;
            Wait(0.1f);
            GameObject panel = UIManager.Instance.reviveGUI;
            Assert.True(panel.activeSelf);
            Assert.Equal("立即复活", panel.GetComponent<UIRevive>().reviveButton02.text);

            Tap(Ui + "Panel_Revive/Buy");
            // Unpaid: a log line, the panel stays open and the tank stays at 0 Hp.
            Assert.Contains("Billing: Revive unpaid", Log);
            Assert.True(panel.activeSelf);
            Assert.Equal(0, Hero.Instance.Hp);

            Billing.BillingSdk.AnswerPaid = true;
            Tap(Ui + "Panel_Revive/Buy");
            Assert.False(panel.activeSelf);
            // A paid revive closes the panel and puts time back to normal speed.
            Assert.Equal(1f, Time.timeScale);
            Wait(0.1f);
            Assert.Equal(G.TankHpForCheck, Hero.Instance.Hp);
            NoExceptions();
        }

        // Per tier, prize index 0-4: gold as a share of the level's gold, or diamonds; 5-8 are fragments.
        static readonly double[,] GoldShare = { { .1, .15, .2, .3, 0 }, { .2, .3, 0, 0, 0 }, { .3, .4, .5, 0, 0 } };
        static readonly int[,] Diamonds = { { 0, 0, 0, 0, 5 }, { 0, 0, 10, 20, 30 }, { 0, 0, 0, 30, 50 } };

        /// <summary>
        /// A fragment prize adds one to exactly one of these four counters, so their sum grows by
        /// one.
        /// </summary>
        static int Fragments() { return G.GetCatClawFlagement + G.GetCatCaononFlagement + G.GetLenpardMetalFlagmentNum + G.GetLenpardCannonFlagmentNum; }

        // A flip of the card for the tier's prize: the prize shows over the card, its cost goes and the prize is added to Global.
        static void Flip(UISprite card, int tier, GameObject[] pool, int prize, int cost)
        {
            // Snapshots taken before the tap, so each assertion checks only what this flip
            // changed.
            int gold = G.GoldCount, diamonds = G.DiamondCount, fragments = Fragments();
            Tap(card.gameObject);
            Assert.True(pool[prize].activeSelf);
            Assert.Equal(card.transform.localPosition, pool[prize].transform.localPosition);
            bool fragment = prize >= 5;
            Assert.Equal(fragments + (fragment ? 1 : 0), Fragments());
            // The share is truncated to an int: with level gold 200, a share of .15 adds 30.
            Assert.Equal(gold + (fragment ? 0 : (int)(G.GetLevelGold(0) * GoldShare[tier, prize])), G.GoldCount);
            // The cost is 0 for the free and paid flips and 20 for the diamond flip.
            Assert.Equal(diamonds - cost + (fragment ? 0 : Diamonds[tier, prize]), G.DiamondCount);
        }

        // The free, diamond and paid flips in two orders of the cards: each card's handler takes the third, paid flip.
        [Theory]
        [InlineData(3, 2, 1)]
        [InlineData(3, 1, 2)]
        public void RewardCardsShuffleAndGrantAFreeADiamondAndAPaidPrize(int free, int diamond, int paid)
        {
            // 20 diamonds: exactly enough for the one diamond flip.
            Play(0, g => g.DiamondCount = 20);
            Clear(() => NpcManager.NpcTotalCount == 0);
            Wait(3.1f);
            Tap(Ui + "Panel_Over/btContinueWin");
            UITrueCard card = UITrueCard.Instance;
            Assert.True(card.gameObject.activeInHierarchy);
            // All three tiers' prizes are shown face up before the shuffle.
            Assert.True(card.prizePools01[card.PrizePoolsNum01].activeSelf && card.prizePools02[card.PrizePoolsNum02].activeSelf && card.prizePools03[card.PrizePoolsNum03].activeSelf);
            Vector3 home = card.btCard01.transform.position;
            Wait(1.6f);
            // After 1.6 s the card is face down, its prize is hidden and the card has left its
            // place; 4 s later it is back.
            Assert.Equal("Card_2", card.btCard01.spriteName);
            Assert.False(card.prizePools01[card.PrizePoolsNum01].activeSelf);
            Assert.NotEqual(home, card.btCard01.transform.position);
            Wait(4f);
            Assert.Equal(home, card.btCard01.transform.position);

            // Slot 0 is left empty, so the card numbers 1 to 3 from InlineData index the array
            // directly.
            UISprite[] cards = { null, card.btCard01, card.btCard02, card.btCard03 };
            Flip(cards[free], 0, card.prizePools01, card.PrizePoolsNum01, 0);
            Flip(cards[diamond], 1, card.prizePools02, card.PrizePoolsNum02, 20);
            int gold = G.GoldCount, diamonds = G.DiamondCount;
            Tap(cards[paid].gameObject);
            Assert.Contains("Billing: Card unpaid", Log);
            // An unpaid tap shows no prize and changes neither gold nor diamonds.
            Assert.False(card.prizePools03[card.PrizePoolsNum03].activeSelf);
            Assert.Equal(gold, G.GoldCount);
            Assert.Equal(diamonds, G.DiamondCount);
            Billing.BillingSdk.AnswerPaid = true;
            // Once billing answers paid, the same card grants the tier-2 prize at no diamond cost.
            Flip(cards[paid], 2, card.prizePools03, card.PrizePoolsNum03, 0);
            NoExceptions();
        }
    }
}
