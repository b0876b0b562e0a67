// Stand-in for the Unity engine: Random, with a settable seed.
namespace UnityEngine
{
    public static class Random
    {
        static System.Random rng = new System.Random();

        public static int seed { set { rng = new System.Random(value); } }

        // The maximum is excluded for ints and included for floats, as in Unity.
        public static int Range(int min, int max) { return max <= min ? min : rng.Next(min, max); }
        public static float Range(float min, float max) { return min + (float)rng.NextDouble() * (max - min); }
    }
}
