// Test harness: a fresh world, a fresh save folder and the game server stand-in for each test; drives the loop as the host does.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Host;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Game.Tests
{
    public abstract class GameTest : IDisposable
    {
        static Server.GameServer server;
        readonly string dataDir;
        protected readonly List<string> Log = new List<string>();

        protected GameTest()
        {
            dataDir = Path.Combine(Path.GetTempPath(), "tankgame-test-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dataDir);
            Environment.SetEnvironmentVariable("GAME_DATA", dataDir);
            Environment.SetEnvironmentVariable("GAME_DEVICE", "test-device");
            StartServer();
            Player.Reset();
            Player.Log = Log.Add;
            UnityEngine.Random.seed = 1;
            Umeng.Analytics.Events.Clear();
            Scenes.Register();
        }

        protected static void StartServer()
        {
            if (server != null) return;
            server = new Server.GameServer();
            Environment.SetEnvironmentVariable("GAME_SERVER", server.Start());
        }

        // The server goes away; GAME_SERVER still points at its old address.
        protected static void StopServer()
        {
            server.Stop();
            server = null;
        }

        public void Dispose()
        {
            Player.Reset();
            Billing.BillingSdk.AnswerPaid = false;
            StartServer();
            try { Directory.Delete(dataDir, true); } catch (IOException) { }
        }

        protected static void Load(string scene) { Player.LoadScene(scene); }

        protected static void Wait(float seconds) { Player.Run(seconds); }

        protected static GameObject Find(string path)
        {
            GameObject go = GameObject.Find(path);
            Assert.True(go != null, "no active object at " + path);
            return go;
        }

        protected static void Tap(string path) { Tap(Find(path)); }

        protected static void Tap(GameObject go)
        {
            Assert.True(UICamera.Tap(go), "tap refused by " + go.name);
            Player.Frame();
        }

        protected const string Ui = "UI Root/Camera/";

        protected static Global G { get { return Global.Instance; } }

        protected static bool Shown(string path) { return GameObject.Find(path) != null; }

        protected static string Level(int n) { return Ui + "Panel_LevelSelect/Container/Container_left/GameObject/Leve_Panel/LevelAtlas/LevelAtlas0" + ((n - 1) / 15 + 1) + "/LevelButtons/Level" + n.ToString("00"); }

        protected static NpcAI[] Npcs() { return GameObject.FindGameObjectsWithTag("Npc").Select(n => n.GetComponent<NpcAI>()).ToArray(); }

        protected void NoExceptions() { Assert.Equal("", string.Join("\n", Log.Where(l => l.Contains("Exception:")))); }

        // Main, the saves set before the menus read them, then the title's reveal.
        protected static void ToTitle(Action<Global> saves = null)
        {
            Load("Main");
            if (saves != null) saves(G);
            Wait(1);
        }

        // The cover's start button; nothing threw on the way.
        protected void ToLevelSelect(Action<Global> saves = null)
        {
            ToTitle(saves);
            Tap(Ui + "Panel_Cover/startButton");
            Wait(0.5f);
            NoExceptions();
        }

        protected void ToGarage(Action<Global> saves = null)
        {
            ToLevelSelect(saves);
            Tap(Ui + "Panel_LevelSelect/Container/Container_right/ButtonTank");
            Wait(0.4f);
        }

        // The level from UIManager's start with the saves set: the talk window tapped through, the task panel's start tapped.
        protected static void Play(int level, Action<Global> saves = null)
        {
            ToTitle(g => { g.CurCheckedLevel = level; g.Guide_Control = true; if (saves != null) saves(g); });
            Launch();
        }

        // The checked level from UIManager's start, as the prop screen's start button launches it.
        protected static void Launch()
        {
            UIManager.Instance.OnPropStartCallback();
            for (int i = 0; i < 600 && (UIGameTask.Instance == null || !UIGameTask.Instance.startButton.activeInHierarchy); i++)
            {
                Wait(0.1f);
                if (UIManager.Instance.talkWindow.activeInHierarchy) Tap(UIManager.Instance.talkWindow);
            }
            Tap(UIGameTask.Instance.startButton);
        }

        // Restart of the game: the world goes, the saves stay.
        protected static void Restart()
        {
            Player.Reset();
            Scenes.Register();
        }
    }
}
