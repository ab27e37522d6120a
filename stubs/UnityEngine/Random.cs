// Stands in for the Unity engine's Random: one generator; Range(int, int) excludes max,
// Range(float, float) includes it.
using System;

namespace UnityEngine
{
    public sealed class Random
    {
        static System.Random generator = new System.Random();
        /// <summary>
        /// NextDouble stays below 1, so this never returns 1, while Unity's value can.
        /// </summary>
        public static float value
        {
            get { return (float)generator.NextDouble(); }
        }

        public static float Range(float min, float max)
        {
            if (max < min)
            {
                float t = min;
                min = max;
                max = t;
            }
            return min + (float)generator.NextDouble() * (max - min);
        }

        public static int Range(int min, int max)
        {
            if (min == max)
                return min;
            if (max < min)
                return max + 1 + generator.Next(min - max);
            return generator.Next(min, max);
        }

        public static Vector3 insideUnitSphere
        {
            get
            {
                Vector3 v;
                do
                    v = new Vector3(Range(-1f, 1f), Range(-1f, 1f), Range(-1f, 1f));
                while (v.sqrMagnitude > 1f);
                return v;
            }
        }
    }
}
