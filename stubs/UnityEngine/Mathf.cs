// Stand-in for the Unity engine: float math.
using System;

namespace UnityEngine
{
    public static class Mathf
    {
        // Halves round to even, as Unity's.
        public static int RoundToInt(float f)
        {
            return (int)Math.Round(f);
        }

        public static int FloorToInt(float f)
        {
            return (int)Math.Floor(f);
        }

        public static float Max(float a, float b)
        {
            return a > b ? a : b;
        }

        public static float Min(float a, float b)
        {
            return a < b ? a : b;
        }

        public static float Clamp(float value, float min, float max)
        {
            return value < min ? min : (value > max ? max : value);
        }

        public static float Sin(float f)
        {
            return (float)Math.Sin(f);
        }
    }
}
