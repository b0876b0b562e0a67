// Test harness: a fresh world, a fresh save folder and the game server stand-in for each test; drives the loop as the host does.
using System;
using System.Collections.Generic;
using System.IO;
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

        // Restart of the game: the world goes, the saves stay.
        protected static void Restart()
        {
            Player.Reset();
            Scenes.Register();
        }
    }
}
