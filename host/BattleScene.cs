// The battle scene (build indices 1 to 45): the map, the base, the player's tank, the enemies and the battle managers.
namespace Host
{
    public static class BattleScene
    {
        public static void Build(int level)
        {
        }
    }
}
