using System.Linq;
using Host;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    // Issue 9's jobs: bosses, item keys, pickups, the tower, the emergency pack, the paid revive and the reward cards.
    public class BattleExtrasTests : GameTest
    {
        const string Ui = "UI Root/Camera/";
        const string Keys = Ui + "Panel_GameMenu/";

        // From Main through the talk window and the task panel's start button into the level; setup runs on Main's save.
        static void Launch(int level, System.Action setup = null)
        {
            Load("Main");
            Wait(1f);
            Global.Instance.CurCheckedLevel = level;
            Global.Instance.Guide_Control = true;
            if (setup != null) setup();
            UIManager.Instance.OnPropStartCallback();
            for (int i = 0; i < 300 && (UIGameTask.Instance == null || !UIGameTask.Instance.startButton.activeInHierarchy); i++)
            {
                Wait(0.2f);
                if (UIManager.Instance.talkWindow.activeInHierarchy) Tap(UIManager.Instance.talkWindow);
            }
            Tap(UIGameTask.Instance.startButton);
        }

        static NpcAI[] Tanks() { return GameObject.FindGameObjectsWithTag("Npc").Select(n => n.GetComponent<NpcAI>()).ToArray(); }

        // Ordinary tanks fall as they come out, until the goal is met.
        static void Clear(System.Func<bool> done)
        {
            for (int i = 0; i < 100 && !done(); i++)
            {
                Wait(0.1f);
                foreach (NpcAI ai in Tanks().Where(t => !t.IsBoss)) ai.Hp = 0;
            }
            Assert.True(done());
        }

        static void ClearToBoss() { Clear(() => PrefabManager.Instance.warning.activeSelf); }

        static void Key(string button)
        {
            GameObject go = Find(Keys + button);
            UICamera.Press(go, true);
            UICamera.Press(go, false);
            Player.Frame();
        }

        // Holds a direction key until the tank's place meets the goal.
        static void Drive(string button, System.Func<Vector3, bool> there)
        {
            GameObject go = Find(Keys + button);
            UICamera.Press(go, true);
            for (int i = 0; i < 300 && !there(Hero.Instance.transform.position); i++) Player.Frame();
            UICamera.Press(go, false);
        }

        void AssertWon()
        {
            Assert.Equal(0, NpcManager.NpcTotalCount);
            Assert.Equal(EnumData.OverKind.Win, Global.Instance.overKind);
            Wait(3.1f);
            Assert.True(UIManager.Instance.overGUI.activeSelf);
            Assert.DoesNotContain(Log, l => l.StartsWith("Exception:"));
        }

        [Fact]
        public void SmallBossComesLastWithWarningAndCameraAndItsKillWins()
        {
            Launch(4, () => Global.Instance.Guide_Bombers = true);
            ClearToBoss();
            NpcAI boss = Tanks().Single();
            Assert.True(boss.IsBoss);
            Assert.NotNull(boss.GetComponent<NpcAIXiaoBoss>());
            GameObject feature = Global.Instance.Feature;
            Vector3 spawn = feature.transform.position;
            Assert.Contains(spawn, BattleScene.SpawnPoints);
            Wait(1.8f);
            Vector3 cam = Camera.main.transform.position;
            Assert.Equal(spawn.x, cam.x, 1);
            Assert.Equal(spawn.z, cam.z, 1);
            Wait(0.3f);
            Assert.Null(Global.Instance.Feature);
            Assert.True(feature == null);

            boss.Hp = 0;
            AssertWon();
        }

        [Fact]
        public void BigBossComesLastFightsAndItsKillWins()
        {
            Launch(29);
            ClearToBoss();
            GameObject go = GameObject.FindGameObjectWithTag("Boss");
            NpcBossAI boss = go.GetComponent<NpcBossAI>();
            Assert.NotNull(go.GetComponent<Boss02>());
            Assert.Equal(TankData.Instance.Boss02HP, boss.Hp);
            Assert.NotNull(Global.Instance.Feature);
            Vector3 start = go.transform.position;
            bool fired = false;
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
            Launch(4, () => { Global.Instance.Guide_Bombers = true; Global.Instance.Bombers = 2; });
            Wait(1f);
            Key("ButtonBomber");
            Assert.Equal(1, Global.Instance.Bombers);
            Assert.True(Global.Instance.GamePause);
            // The plane flies up the map; the tanks out when it is over them all fall.
            Transform plane = GameObject.Find("Bomber/Bombers").transform;
            NpcAI[] tanks = null;
            int total = 0;
            for (int i = 0; i < 200 && plane.position.z < 20; i++)
            {
                tanks = Tanks();
                total = NpcManager.NpcTotalCount;
                Player.Frame();
            }
            Wait(0.1f);
            Assert.NotEmpty(tanks);
            Assert.All(tanks, t => Assert.True(t == null));
            Assert.True(NpcManager.NpcTotalCount <= total - tanks.Length);
            Assert.False(Global.Instance.GamePause);

            Wait(2f);
            ClearToBoss();
            NpcAI boss = Tanks().Single();
            Key("ButtonBomber");
            Wait(2.2f);
            Assert.Equal(boss.MaxHp * 0.8f, boss.Hp, 1);

            Wait(2f);
            Key("ButtonBomber");
            Assert.True(UIManager.Instance.propLiBao.activeSelf);
            Assert.DoesNotContain(Log, l => l.StartsWith("Exception:"));
        }

        [Fact]
        public void ShovelMissileAndRageKeysSpendTheirItemAndWork()
        {
            Launch(0, () => Global.Instance.Cannons = 9);
            Wait(0.5f);
            PropTieQiao wall = GameObject.Find("Map/Rampart/Rampart0").GetComponent<PropTieQiao>();
            Key("ButtonTieQiao");
            Assert.Equal(2, Global.Instance.BuyedTieQiao);
            Assert.True(wall.tieBox.activeSelf);

            Key("ButtonXiongBao");
            Assert.True(UIGame.Instance.promptTieQiao.activeSelf);
            Assert.Equal(2, Global.Instance.XiongBaos);
            Assert.True(Hero.Instance.effectKuangBao.activeSelf);
            Assert.Equal(TankData.Instance.FireForXunZhang, Global.Instance.FireForCheck);

            // Driven onto the middle lane, the tank fires the missile up it when a tank runs down the lane: that tank falls.
            Drive("ButtonForward", h => h.z >= -7.5f);
            Drive("ButtonRight", h => h.x >= 0);
            Key("ButtonForward");
            var lastX = new System.Collections.Generic.Dictionary<NpcAI, float>();
            int shots = 0;
            for (int i = 0; i < 1200 && NpcManager.NpcTotalCount == LevelData.levelNpcCout[0]; i++)
            {
                Player.Frame();
                bool lined = false;
                foreach (NpcAI t in Tanks())
                {
                    float x = t.transform.position.x, was;
                    lined |= Mathf.Abs(x) < 0.3f && lastX.TryGetValue(t, out was) && was == x;
                    lastX[t] = x;
                }
                if (lined && GameObject.FindGameObjectWithTag("cannon") == null)
                {
                    Key("ButtonCannon");
                    shots++;
                }
            }
            Assert.Equal(LevelData.levelNpcCout[0] - 1, NpcManager.NpcTotalCount);
            Assert.Equal(9 - shots, Global.Instance.Cannons);
            Assert.Equal(Global.Instance.Cannons.ToString(), UIGame.Instance.cannons.text);

            Wait(10f);
            Assert.False(Global.Instance.XunZhang);
            Assert.False(Hero.Instance.effectKuangBao.activeSelf);
            Wait(10f);
            Assert.False(Global.Instance.TieQiao);
            Assert.False(wall.tieBox.activeSelf);
            Assert.DoesNotContain(Log, l => l.StartsWith("Exception:"));
        }

        [Fact]
        public void PickupsStartTheirEffectAndPromptAndTheTimedOnesEnd()
        {
            Launch(13);
            Wait(0.5f);
            NpcAI[] tanks = Tanks();
            Assert.NotEmpty(tanks);
            Pick(TagData.tag_PropShaQuanPing, null);
            Assert.All(tanks, t => Assert.True(t == null));
            Assert.True(NpcManager.NpcTotalCount > 0);

            Wait(3f);
            Assert.False(Global.Instance.BaoHuZhao);
            Hero.Instance.Hp = Global.Instance.TankHpForCheck / 4f;
            UIGame ui = UIGame.Instance;
            Pick(TagData.tag_PropTimeStop, ui.promptTimeStop);
            Assert.True(Global.Instance.TimeStop);
            Vector3[] still = Tanks().Select(t => t.transform.position).ToArray();
            Pick(TagData.tag_PropBaoHu, ui.promptBaoHuZhao);
            Assert.True(Global.Instance.BaoHuZhao);
            Assert.True(Hero.Instance.effectBaoHuZhao.activeSelf);
            Pick(TagData.tag_PropHpPackage, ui.promptHpBack);
            Assert.Equal(Global.Instance.TankHpForCheck * 0.75f, Hero.Instance.Hp);
            Pick(TagData.tag_PropXunZhang, ui.promptXunZhang);
            Assert.True(Hero.Instance.effectKuangBao.activeSelf);
            Pick(TagData.tag_PropTieQiao, ui.promptTieQiao);
            Assert.True(GameObject.Find("Map/Rampart/Rampart2/tieBox") != null);
            Assert.NotEmpty(still);
            Assert.Equal(still, Tanks().Select(t => t.transform.position).ToArray());

            Wait(10f);
            Assert.False(Global.Instance.TimeStop);
            Assert.False(Global.Instance.BaoHuZhao);
            Assert.False(Hero.Instance.effectBaoHuZhao.activeSelf);
            Assert.False(Global.Instance.XunZhang);
            Assert.True(Global.Instance.TieQiao);
            Assert.DoesNotContain(Log, l => l.StartsWith("Exception:"));
        }

        // The tank runs over a pickup; its prompt shows, and goes when its animation would end.
        static void Pick(string tag, GameObject prompt)
        {
            Hero.Instance.transform.position = Find("Map/Props/" + tag).transform.position;
            Wait(0.05f);
            Assert.True(GameObject.Find("Map/Props/" + tag) == null);
            if (prompt == null) return;
            Assert.True(prompt.activeSelf);
            prompt.SetActive(false);
        }

        [Fact]
        public void TowerFirstBuildOnTheGuideIsFreeThenTenDiamondsAndTooFewOpensVip()
        {
            Launch(3, () => Global.Instance.DiamondCount = 15);
            Assert.True(UIGame.Instance.blackCiBaoTa.activeSelf);
            Assert.False(Global.Instance.GameingA);
            GameObject tower = Find("CiBaoTa").transform.Find("Tower").gameObject;
            GameObject panel = UIManager.Instance.ciBaoTaGUI;
            UICiBaoTa build = panel.GetComponent<UICiBaoTa>();

            Tap("CiBaoTa");
            Assert.True(panel.activeSelf);
            Assert.Equal("免费试用", build.price.text);
            Tap(Ui + "Panel_CiBaoTa/ButtonBuild");
            Assert.True(tower.activeSelf);
            Assert.False(panel.activeSelf);
            Assert.True(Global.Instance.Guide_CiBaoTa);
            Assert.True(Global.Instance.GameingA);
            Assert.Equal(15, Global.Instance.DiamondCount);

            Tap("CiBaoTa");
            Assert.Equal("x10", build.price.text);
            Tap(Ui + "Panel_CiBaoTa/ButtonBuild");
            Assert.Equal(5, Global.Instance.DiamondCount);
            Assert.False(panel.activeSelf);

            Tap("CiBaoTa");
            Tap(Ui + "Panel_CiBaoTa/ButtonBuild");
            Assert.Equal(5, Global.Instance.DiamondCount);
            Assert.True(panel.activeSelf);
            Assert.True(UIManager.Instance.liBao_VIP.activeSelf);
            Assert.DoesNotContain(Log, l => l.StartsWith("Exception:"));
        }

        [Fact]
        public void EmergencyPackShowsBelowHalfHpAndOpensThePropPack()
        {
            Launch(0);
            GameObject button = UIGame.Instance.buttonPropLiBao;
            Hero.Instance.Hp = Global.Instance.TankHpForCheck * 0.6f;
            Assert.False(button.activeSelf);
            Hero.Instance.Hp = Global.Instance.TankHpForCheck * 0.4f;
            Assert.True(button.activeSelf);
            Tap(Keys + "buttonPropLiBao");
            Assert.True(UIManager.Instance.propLiBao.activeSelf);
            Assert.Equal(0.01f, Time.timeScale);
            Assert.DoesNotContain(Log, l => l.StartsWith("Exception:"));
        }

        [Fact]
        public void PaidReviveBringsTheTankBackOnlyWhenPaid()
        {
            Launch(0, () => { Global.Instance.Guide_Revive = true; Global.Instance.FreeRevive = 0; });
            Hero.Instance.Hp = 0;
            Wait(0.1f);
            GameObject panel = UIManager.Instance.reviveGUI;
            Assert.True(panel.activeSelf);
            Assert.Equal("立即复活", panel.GetComponent<UIRevive>().reviveButton02.text);

            Tap(Ui + "Panel_Revive/Buy");
            Assert.Contains("Billing: Revive unpaid", Log);
            Assert.True(panel.activeSelf);
            Assert.Equal(0, Hero.Instance.Hp);

            Billing.BillingSdk.AnswerPaid = true;
            Tap(Ui + "Panel_Revive/Buy");
            Assert.False(panel.activeSelf);
            Assert.Equal(1f, Time.timeScale);
            Wait(0.1f);
            Assert.Equal(Global.Instance.TankHpForCheck, Hero.Instance.Hp);
            Assert.DoesNotContain(Log, l => l.StartsWith("Exception:"));
        }

        // Per tier, prize index 0-4: gold as a share of the level's gold, or diamonds; 5-8 are fragments.
        static readonly double[,] GoldShare = { { .1, .15, .2, .3, 0 }, { .2, .3, 0, 0, 0 }, { .3, .4, .5, 0, 0 } };
        static readonly int[,] Diamonds = { { 0, 0, 0, 0, 5 }, { 0, 0, 10, 20, 30 }, { 0, 0, 0, 30, 50 } };

        static int Fragments()
        {
            Global g = Global.Instance;
            return g.GetCatClawFlagement + g.GetCatCaononFlagement + g.GetLenpardMetalFlagmentNum + g.GetLenpardCannonFlagmentNum;
        }

        // A flip of the card for the tier's prize: the prize shows over the card, its cost goes and the prize is added to Global.
        static void Flip(UISprite card, int tier, GameObject[] pool, int prize, int cost)
        {
            Global g = Global.Instance;
            int gold = g.GoldCount, diamonds = g.DiamondCount, fragments = Fragments();
            Tap(card.gameObject);
            Assert.True(pool[prize].activeSelf);
            Assert.Equal(card.transform.localPosition, pool[prize].transform.localPosition);
            bool fragment = prize >= 5;
            Assert.Equal(fragments + (fragment ? 1 : 0), Fragments());
            Assert.Equal(gold + (fragment ? 0 : (int)(g.GetLevelGold(0) * GoldShare[tier, prize])), g.GoldCount);
            Assert.Equal(diamonds - cost + (fragment ? 0 : Diamonds[tier, prize]), g.DiamondCount);
        }

        [Fact]
        public void RewardCardsShuffleAndGrantAFreeADiamondAndAPaidPrize()
        {
            Launch(0, () => Global.Instance.DiamondCount = 20);
            Clear(() => NpcManager.NpcTotalCount == 0);
            Wait(3.1f);
            Tap(Ui + "Panel_Over/btContinueWin");
            UITrueCard card = UITrueCard.Instance;
            Assert.True(card.gameObject.activeInHierarchy);
            Assert.True(card.prizePools01[card.PrizePoolsNum01].activeSelf && card.prizePools02[card.PrizePoolsNum02].activeSelf && card.prizePools03[card.PrizePoolsNum03].activeSelf);
            Vector3 home = card.btCard01.transform.position;
            Wait(1.6f);
            Assert.Equal("Card_2", card.btCard01.spriteName);
            Assert.False(card.prizePools01[card.PrizePoolsNum01].activeSelf);
            Assert.NotEqual(home, card.btCard01.transform.position);
            Wait(4f);
            Assert.Equal(home, card.btCard01.transform.position);

            Flip(card.btCard03, 0, card.prizePools01, card.PrizePoolsNum01, 0);
            Flip(card.btCard02, 1, card.prizePools02, card.PrizePoolsNum02, 20);
            int gold = Global.Instance.GoldCount, diamonds = Global.Instance.DiamondCount;
            Tap(card.btCard01.gameObject);
            Assert.Contains("Billing: Card unpaid", Log);
            Assert.False(card.prizePools03[card.PrizePoolsNum03].activeSelf);
            Assert.Equal(gold, Global.Instance.GoldCount);
            Assert.Equal(diamonds, Global.Instance.DiamondCount);
            Billing.BillingSdk.AnswerPaid = true;
            Flip(card.btCard01, 2, card.prizePools03, card.PrizePoolsNum03, 0);
            Assert.DoesNotContain(Log, l => l.StartsWith("Exception:"));
        }
    }
}
