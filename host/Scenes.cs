// The host's part of what the Unity player's build settings held: every scene by name and build index.
using UnityEngine;

namespace Host
{
    public static class Scenes
    {
        public const int Levels = 45;

        public static void Register()
        {
            Player.RegisterScene("Logo", 0, LogoScene.Build);
            Player.RegisterScene("Main", Levels + 1, MainScene.Build);
            for (int i = 1; i <= Levels; i++)
            {
                int level = i - 1;
                Player.RegisterScene("Level" + i, i, () => BattleScene.Build(level));
            }
            Player.RegisterScene("null", Levels + 2, () => { });
        }
    }
}
