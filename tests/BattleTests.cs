using System.Collections.Generic;
using System.Linq;
using Host;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class BattleTests : GameTest
    {
        const string Game = Ui + "Panel_GameMenu/";

        static void Hold(string button, float seconds)
        {
            UICamera.Press(Find(Game + button), true);
            Wait(seconds);
            UICamera.Press(Find(Game + button), false);
        }

        // The time-stop pickup holds the enemies; one is put two units ahead of the tank.
        static NpcAI EnemyAhead()
        {
            G.TimeStop = true;
            NpcAI npc = Npcs()[0];
            npc.transform.position = Hero.Instance.transform.position + Hero.Instance.transform.forward * 2;
            return npc;
        }

        // Fresh save: level 1 from the prop screen's launch; the jingle, the intro pan, the talk window with the level's lines,
        // the task panel, then the control tutorial before play; the first wave comes out of the spawn points.
        [Fact]
        public void LaunchPansToTalkThenTaskThenControlTutorialBeforePlay()
        {
            ToLevelSelect();
            Tap(Level(1));
            Wait(0.4f);
            Tap(Ui + "Panel_Prop/startButton");
            Wait(2.1f);
            Assert.Equal("Level1", Player.LoadedScene);
            Scene scene = Find("Scene").GetComponent<Scene>();
            Assert.Same(scene.textureC01, scene.materialA.mainTexture);
            Assert.True(Find("Sound_game_start").GetComponent<AudioSource>().isPlaying);
            Assert.Equal(BattleScene.HeroStart, Hero.Instance.transform.position);
            Wait(3f);
            Assert.False(UIManager.Instance.talkWindow.activeSelf);
            Wait(0.3f);
            UISay say = UIManager.Instance.talkWindow.GetComponent<UISay>();
            Assert.True(say.gameObject.activeSelf && !UIManager.Instance.gameGUI.activeSelf);
            Wait(3f);
            Assert.Equal(LevelData.Say01[0], say.talk.text);
            for (int i = 0; i < 30 && say.gameObject.activeSelf; i++)
            {
                Tap(say.gameObject);
                Wait(0.2f);
            }
            Assert.True(UIManager.Instance.gameGUI.activeSelf && UIGameTask.Instance.gameObject.activeSelf);
            Wait(1.2f);
            Tap(UIGameTask.Instance.startButton);
            Assert.True(Find(Game + "Panel_ControlGuide").activeSelf);
            Assert.False(G.GameingA);
            for (int i = 0; i < 6; i++) Tap(Game + "Panel_ControlGuide/Button");
            Assert.True(G.GameingA && G.Guide_Control);
            Assert.False(UIGame.Instance.guideForControl.activeSelf);
            Wait(0.5f);
            NpcAI[] npcs = Npcs();
            Assert.InRange(npcs.Length, 2, 3);
            Assert.All(npcs, n => Assert.Contains(n.transform.position, BattleScene.SpawnPoints));
            NoExceptions();
        }

        // A held key turns and drives the tank until the base's wall stops it; a held fire key shoots every FireForCheck
        // seconds, and each shot takes the tank's ATK off the enemy it meets.
        [Fact]
        public void HeldKeysDriveToTheWallAndFireAtTheRate()
        {
            Play(2);
            Wait(1.5f);
            Hold("ButtonRight", 1f);
            Transform hero = Hero.Instance.transform;
            Assert.InRange(hero.position.x, -2.5f, -2.2f);
            Assert.Equal(90f, hero.eulerAngles.y, 3);
            Tap(Game + "ButtonForward");
            Assert.Equal(0f, hero.eulerAngles.y, 3);
            NpcAI npc = EnemyAhead();
            float full = npc.Hp;
            UICamera.Press(Find(Game + "ButtonFire"), true);
            Wait(0.3f);
            Assert.Equal(full - G.TankATKForCheck, npc.Hp);
            Wait(0.25f);
            Assert.Equal(full - G.TankATKForCheck, npc.Hp);
            Wait(0.25f);
            Assert.True(npc.Hp <= 0);
            NoExceptions();
        }

        static string Kind(NpcAI npc) { return npc.GetComponents<MonoBehaviour>().Select(m => m.GetType().Name).First(n => n.StartsWith("NpcAI0")); }

        // Level 34 has all six AI kinds: waves of 2 or 3 up to 8 at a time, each kind drives the way it faces and stays
        // inside the border; the kill-all pickup lets the last ones out. A tank lined up with the player's tank fires at it.
        [Fact]
        public void EnemiesComeInWavesAndEveryAIKindDrivesTheWayItFaces()
        {
            Play(33, g => g.CurCheckedTank = EnumData.HeroTank.GangTieXia);
            var moved = new HashSet<string>();
            var last = new Dictionary<NpcAI, Vector3>();
            int count = 0;
            for (int f = 0; f < 60 * 12 && moved.Count < 6; f++)
            {
                Player.Frame();
                int wave = NpcManager.NpcCurrentCount - count;
                count += wave;
                Assert.True(wave <= 0 || f > 60 * 6 || wave <= 3 && (wave >= 2 || count == 8) && count <= 8, "wave of " + wave);
                if (f == 60 * 6) G.BomberOk = true;
                foreach (NpcAI npc in Npcs())
                {
                    Vector3 p = npc.transform.position, step = p - (last.ContainsKey(npc) ? last[npc] : p);
                    Assert.True(Mathf.Abs(p.x) < 10 && Mathf.Abs(p.z) < 10, Kind(npc) + " at " + p);
                    if (step.magnitude > 0.01f && !npc.IsRotate && Vector3.Dot(step.normalized, npc.transform.forward) > 0.99f) moved.Add(Kind(npc));
                    Assert.True(step.magnitude < 0.01f || npc.IsRotate || Vector3.Dot(step.normalized, npc.transform.forward) > 0.99f, Kind(npc) + " goes " + step + " facing " + npc.transform.forward);
                    last[npc] = p;
                }
            }
            Assert.Equal(6, moved.Count);
            Wait(1);
            float full = Hero.Instance.Hp;
            NpcAI lined = Npcs().First(n => Kind(n) == "NpcAI01" && !n.moveStop);
            lined.transform.position = Hero.Instance.transform.position + Vector3.forward * 6;
            Wait(3.5f);
            Assert.True(Hero.Instance.Hp < full && (full - Hero.Instance.Hp) % lined.ATK == 0);
            // An AI02 tank that has roamed its 4 s holds its charge on the row: a shot a second.
            lined.Hp = 0;
            NpcAI charger = Npcs().First(n => Kind(n) == "NpcAI02" && !n.moveStop);
            charger.transform.position = Hero.Instance.transform.position + Vector3.left * 2;
            full = Hero.Instance.Hp;
            Wait(4f);
            Assert.True(full - Hero.Instance.Hp >= 2 * charger.ATK, (full - Hero.Instance.Hp) + " taken");
            NoExceptions();
        }

        // Level 2 (kill task): an enemy at 0 Hp counts down, scores, counts the kill bonus and drops its share of the
        // level's gold as coins (60 / 3 = 2 gold coins), which the tank drives over into CurGolds. The killing shot is
        // GangTieXia's, whose burn starts on the hit and must not kill again.
        [Fact]
        public void KilledEnemyScoresCountsTheBonusAndDropsCoinsTheTankCollects()
        {
            Play(1, g => { g.SetTankLevel(EnumData.HeroTank.GangTieXia, 1); g.CurCheckedTank = EnumData.HeroTank.GangTieXia; });
            Wait(1.5f);
            EnemyAhead();
            Hold("ButtonFire", 0.2f);
            Assert.Equal(2, NpcManager.NpcTotalCount);
            Assert.Equal(24, G.CurScores);
            Assert.Equal(1, G.BoundCurrentCount);
            Assert.Equal(2, GameObject.FindGameObjectsWithTag("CoinPoint").Length);
            Hold("ButtonForward", 0.5f);
            Assert.Equal(20, G.CurGolds);
            Assert.Empty(GameObject.FindGameObjectsWithTag("CoinPoint"));
            NoExceptions();
        }

        // The bomber strike's effect (BomberOk), a second apart, until no enemy is left.
        static void BombAllTanks()
        {
            for (int i = 0; i < 10 && NpcManager.NpcTotalCount > 0; i++)
            {
                G.BomberOk = true;
                Wait(1);
            }
        }

        // The newest level won with a level-50 tank, the gold-double wish and double gold: 3 s later the result unlocks the
        // next level, counts the pass, spends a lightning, adds the score with the tank-level bonus (60 x 1.5) and pays
        // (40 x 1.5 x 2 + 40) and the task's 100 gold; its Continue opens the reward cards.
        [Fact]
        public void LastEnemyGoneShowsTheResultThatUnlocksScoresAndPays()
        {
            Play(0, g => { g.SetTankLevel(EnumData.HeroTank.HuiXiong, 50); g.WishGod = EnumData.Wish.GoldDouble.ToString(); g.DoubleGold = true; });
            int gold = G.GoldCount, lightning = G.LightingCount;
            G.CurGolds = 40;
            BombAllTanks();
            Wait(1.8f);
            Assert.False(UIManager.Instance.overGUI.activeSelf);
            Wait(0.3f);
            UIOver over = UIManager.Instance.overGUI.GetComponent<UIOver>();
            Assert.True(over.gameObject.activeSelf && over.winGUI.activeSelf && !UIManager.Instance.gameGUI.activeSelf);
            Assert.Equal(1, G.UnLockLevel);
            Assert.Equal(1, G.CurrentPassNumberForCheck);
            Assert.Equal(lightning - 1, G.LightingCount);
            Assert.Equal(90, G.UserScore);
            Wait(2.2f);
            Assert.Equal("90", over.scoreLabel.text);
            Assert.Equal("160", over.goldLabel.text);
            Assert.Equal(gold + 160 + 100, G.GoldCount);
            NoExceptions();
            Tap(Ui + "Panel_Over/btContinueWin");
            Assert.True(over.UITrueCard.activeSelf && !over.gameObject.activeSelf);
            Tap(Ui + "Panel_TrueCard/btOverCard");
            Assert.False(over.UITrueCard.activeSelf);
            Tap(Ui + "Panel_List/ButtonBack");
            Assert.True(UIManager.Instance.levelSelectGUI.activeSelf);

            // The next level won in the same session gets its own result.
            G.CurCheckedLevel = 1;
            Launch();
            BombAllTanks();
            Wait(2.1f);
            Assert.True(over.gameObject.activeSelf && over.winGUI.activeSelf);
            Assert.Equal(2, G.UnLockLevel);
            NoExceptions();
        }

        // The tank at 0 Hp opens the revive panel: the first time a guided free revive whose bar waits; the next free one,
        // at a later start, lets its bar run out into the fail result, whose Continue goes back to level select.
        [Fact]
        public void DeadTankRevivesFreeGuidedFirstThenFailsWhenTheBarRunsOut()
        {
            Play(0);
            UIRevive revive = UIManager.Instance.reviveGUI.GetComponent<UIRevive>();
            Hero.Instance.Hp = 0;
            Player.Frame();
            Assert.True(revive.gameObject.activeSelf && revive.blackBgForGuide.activeSelf && G.GamePause);
            Assert.Equal("免费复活", revive.reviveButton02.text);
            Wait(6);
            Tap(Ui + "Panel_Revive/Buy");
            Assert.False(revive.gameObject.activeSelf || G.GamePause);
            Assert.Equal(G.TankHpForCheck, Hero.Instance.Hp);
            Assert.Equal(2, G.FreeRevive);
            // A later start: no guide, so the bar runs.
            Restart();
            Play(0);
            revive = UIManager.Instance.reviveGUI.GetComponent<UIRevive>();
            Hero.Instance.Hp = 0;
            Wait(4.9f);
            Assert.True(revive.gameObject.activeSelf && !revive.blackBgForGuide.activeSelf);
            Wait(1.3f);
            UIOver over = UIManager.Instance.overGUI.GetComponent<UIOver>();
            Assert.True(over.gameObject.activeSelf && over.failGUI.activeSelf && !over.winGUI.activeSelf);
            Assert.Equal(0, G.UnLockLevel);
            Tap(Ui + "Panel_Over/continueButton");
            Player.Frame();
            Assert.True(UIManager.Instance.levelSelectGUI.activeSelf);
            Assert.Equal("null", Player.LoadedScene);
            NoExceptions();
        }

        // The base at 0 Hp ends the level as a loss.
        [Fact]
        public void DestroyedBaseEndsTheLevelAsALoss()
        {
            Play(0);
            Assert.True(G.GameingA);
            Home.Instance.Hp -= 5;
            Wait(1.1f);
            Assert.Equal(EnumData.OverKind.Fail, G.overKind);
            Assert.True(UIManager.Instance.overGUI.GetComponent<UIOver>().failGUI.activeSelf);
            NoExceptions();
        }

        // The pause button holds the battle and shows the level; Continue resumes; Escape pauses too; Quit goes to level select
        // and takes back one bought shovel.
        [Fact]
        public void PauseHoldsTheBattleContinueResumesEscapePausesQuitLeaves()
        {
            Play(0, g => g.BuyedTieQiao = 2);
            Wait(1.5f);
            Tap(Game + "ButtonPause");
            Assert.True(UIManager.Instance.pauseGUI.activeSelf && !UIManager.Instance.gameGUI.activeSelf && G.GamePause);
            Assert.Equal("关卡1-1\n新兵上路", UIManager.Instance.pauseGUI.GetComponent<UIPause>().levelAbout.text);
            Vector3[] at = Npcs().Select(n => n.transform.position).ToArray();
            Wait(1);
            Assert.Equal(at, Npcs().Select(n => n.transform.position));
            Tap(Ui + "Panel_Pause/ButtonContinue");
            Assert.True(G.GameingA && UIManager.Instance.gameGUI.activeSelf && !UIManager.Instance.pauseGUI.activeSelf);
            Wait(1);
            Assert.NotEqual(at, Npcs().Select(n => n.transform.position));
            Player.PressKey(KeyCode.Escape);
            Player.Frame();
            Assert.True(UIManager.Instance.pauseGUI.activeSelf);
            Tap(Ui + "Panel_Pause/ButtonQuit");
            Player.Frame();
            Assert.Equal("null", Player.LoadedScene);
            Assert.True(UIManager.Instance.levelSelectGUI.activeSelf);
            Assert.Equal(1, G.BuyedTieQiao);
            NoExceptions();
        }

        // Level 10's enemy base stands in the tank's column: five hits destroy it and count bonus kind 127 once, however
        // long the fire key is held.
        [Fact]
        public void FiveHitsDestroyTheEnemyBaseAndCountItsBonusOnce()
        {
            Play(9);
            G.TimeStop = true;
            NpcHome home = Find("NpcHome").GetComponent<NpcHome>();
            Hold("ButtonFire", 3.3f);
            Assert.Equal(1, home.Hp);
            Assert.Equal(0, G.BoundCurrentCount);
            Hold("ButtonFire", 1.7f);
            Wait(1);
            Assert.Null(GameObject.Find("NpcHome"));
            Assert.Equal(1, G.BoundCurrentCount);
            NoExceptions();
        }
    }
}
