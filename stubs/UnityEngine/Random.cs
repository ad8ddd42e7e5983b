// Stand-in for UnityEngine.Random: a seedable generator; int Range excludes max, float Range includes it.
namespace UnityEngine
{
    public static class Random
    {
        internal const int DefaultSeed = 20240601;
        /// <summary>
        /// The starting seed is fixed, so every run repeats, while Unity seeds from an arbitrary
        /// value.
        /// </summary>
        private static System.Random s_Rng = new System.Random(DefaultSeed);

        public static int seed
        {
            set { s_Rng = new System.Random(value); }
        }

        public static int Range(int min, int max)
        {
            if (min >= max) return min;
            return s_Rng.Next(min, max);
        }

        public static float Range(float min, float max)
        {
            return min + (max - min) * value;
        }

        public static float value
        {
            get { return s_Rng.Next(0, 16777217) / 16777216f; }
        }

        internal static void Reset() { seed = DefaultSeed; }
    }
}
