// Stand-in for UnityEngine.Random: one seeded generator (Engine.Reset seeds it with 0; InitState reseeds).
using System;

namespace UnityEngine
{
    public static class Random
    {
        static System.Random rng = new System.Random(0);

        public static void InitState(int seed) => rng = new System.Random(seed);

        // max exclusive; min when the range is empty.
        public static int Range(int min, int max) => max <= min ? min : rng.Next(min, max);

        // max inclusive.
        public static float Range(float min, float max) => min + (float)(rng.Next(0, 1 << 24) / (double)((1 << 24) - 1)) * (max - min);

        public static Vector2 insideUnitCircle
        {
            get
            {
                double angle = rng.NextDouble() * 2 * Math.PI, radius = Math.Sqrt(rng.NextDouble());
                return new Vector2((float)(radius * Math.Cos(angle)), (float)(radius * Math.Sin(angle)));
            }
        }
    }
}
