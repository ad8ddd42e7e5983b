// Stand-in for UnityEngine.Random: a seedable generator; int Range excludes max, float Range includes it.
using System;

namespace UnityEngine
{
    public static class Random
    {
        internal const int DefaultSeed = 20240601;
        private static int s_Seed = DefaultSeed;
        private static System.Random s_Rng = new System.Random(DefaultSeed);

        public static int seed
        {
            get { return s_Seed; }
            set
            {
                s_Seed = value;
                s_Rng = new System.Random(value);
            }
        }

        public static void InitState(int seed) { Random.seed = seed; }

        public static int Range(int min, int max)
        {
            if (min >= max) return min;
            return s_Rng.Next(min, max);
        }

        public static float Range(float min, float max)
        {
            // Inclusive of both ends, as in Unity.
            double t = s_Rng.Next(0, 16777217) / 16777216.0;
            return (float)(min + (max - min) * t);
        }

        public static float value
        {
            get { return s_Rng.Next(0, 16777217) / 16777216f; }
        }

        public static Vector2 insideUnitCircle
        {
            get
            {
                double angle = s_Rng.NextDouble() * 2.0 * Math.PI;
                double r = Math.Sqrt(s_Rng.NextDouble());
                return new Vector2((float)(Math.Cos(angle) * r), (float)(Math.Sin(angle) * r));
            }
        }

        internal static void Reset() { seed = DefaultSeed; }
    }
}
