// Stand-in for the Umeng analytics SDK: GA, the game-level events (level start, finish, fail).
namespace Umeng
{
    public static class GA
    {
        public static void StartLevel(string level)
        {
            Analytics.Record("StartLevel:" + level);
        }

        public static void FinishLevel(string level)
        {
            Analytics.Record("FinishLevel:" + level);
        }

        public static void FailLevel(string level)
        {
            Analytics.Record("FailLevel:" + level);
        }
    }
}
