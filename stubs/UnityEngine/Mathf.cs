// Stand-in for UnityEngine.Mathf, with Unity's meaning: Sign(0) is 1, Round and RoundToInt take
// half to even, Lerp clamps t to 0..1.
using System;

namespace UnityEngine
{
    public static class Mathf
    {
        public const float Deg2Rad = (float)(Math.PI / 180);
        public const float Rad2Deg = (float)(180 / Math.PI);

        public static int FloorToInt(float f) => (int)Math.Floor(f);
        public static int CeilToInt(float f) => (int)Math.Ceiling(f);
        public static int RoundToInt(float f) => (int)Math.Round(f);
        public static float Round(float f) => (float)Math.Round(f);
        public static int Max(int a, int b) => Math.Max(a, b);
        public static int Min(int a, int b) => Math.Min(a, b);
        public static float Min(float a, float b) => Math.Min(a, b);
        public static float Abs(float f) => Math.Abs(f);
        public static float Sign(float f) => f >= 0 ? 1 : -1;
        public static float Cos(float f) => (float)Math.Cos(f);
        public static float Sin(float f) => (float)Math.Sin(f);
        /// <summary>
        /// When min exceeds max and value exceeds both, this gives min where Unity's Clamp gives
        /// max.
        /// </summary>
        public static float Clamp(float value, float min, float max) => Math.Max(min, Math.Min(max, value));
        public static float Lerp(float a, float b, float t) => a + (b - a) * Clamp(t, 0, 1);
    }
}
