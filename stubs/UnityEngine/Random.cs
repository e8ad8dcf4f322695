// Stand-in for the Unity engine, written for this build: a seeded random number source.
namespace UnityEngine
{
    public static class Random
    {
        private static int s_Seed = System.Environment.TickCount;
        private static System.Random s_Rng = new System.Random(s_Seed);

        public static int seed
        {
            set { InitState(value); }
        }

        public static void InitState(int seed)
        {
            s_Seed = seed;
            s_Rng = new System.Random(seed);
        }

        public static int Range(int min, int max)
        {
            if (max <= min)
            {
                return min;
            }
            return s_Rng.Next(min, max);
        }

        public static float Range(float min, float max)
        {
            // Max is excluded here, rounding aside, because NextDouble stays below 1, whereas
            // Unity's float Range can return max.
            return min + (float)s_Rng.NextDouble() * (max - min);
        }
    }
}
