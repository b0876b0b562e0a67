using System.Linq;
using Host;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class BattleSceneTests : GameTest
    {
        // Level 1 from the prop screen's launch through the talk window and the task panel's start button: the tank is
        // on its spot, enemies come out of the spawn points and move, and nothing throws.
        [Fact]
        public void FirstLevelLaunchesWithTankAndMovingEnemies()
        {
            Load("Main");
            Wait(1f);
            Global.Instance.CurCheckedLevel = 0;
            Global.Instance.Guide_Control = true;
            UIManager.Instance.OnPropStartCallback();
            for (int i = 0; i < 300 && (UIGameTask.Instance == null || !UIGameTask.Instance.startButton.activeInHierarchy); i++)
            {
                Wait(0.2f);
                if (UIManager.Instance.talkWindow.activeInHierarchy) Tap(UIManager.Instance.talkWindow);
            }
            Assert.Equal("Level1", Player.LoadedScene);
            GameObject hero = GameObject.FindGameObjectWithTag("Hero");
            Assert.NotNull(hero);
            Assert.Equal(BattleScene.HeroStart, hero.transform.position);
            Assert.Empty(GameObject.FindGameObjectsWithTag("Npc"));

            Tap(UIGameTask.Instance.startButton);
            Assert.True(Global.Instance.GameingA);
            Wait(2f);
            GameObject[] npcs = GameObject.FindGameObjectsWithTag("Npc");
            Assert.Equal(LevelData.levelNpcCout[0], npcs.Length);
            Vector3[] before = npcs.Select(n => n.transform.position).ToArray();
            Assert.All(before, p => Assert.Contains(BattleScene.SpawnPoints, s => (s - p).magnitude < 3f));
            Wait(2f);
            Assert.Contains(npcs, n => (n.transform.position - before[System.Array.IndexOf(npcs, n)]).magnitude > 1f);
            Assert.True(Hero.Instance.Hp > 0);
            Assert.DoesNotContain(Log, l => l.StartsWith("Exception:"));
        }
    }
}
