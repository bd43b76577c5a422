// Stand-in for the engine's Mathf: float maths helpers.
namespace UnityEngine
{
    public static class Mathf
    {
        public const float PI = (float)System.Math.PI;
        public const float Deg2Rad = PI / 180f;
        public const float Rad2Deg = 180f / PI;

        public static float Sqrt(float f) { return (float)System.Math.Sqrt(f); }
        public static float Sin(float f) { return (float)System.Math.Sin(f); }
        public static float Cos(float f) { return (float)System.Math.Cos(f); }
        public static float Asin(float f) { return (float)System.Math.Asin(f); }
        public static float Atan2(float y, float x) { return (float)System.Math.Atan2(y, x); }
        public static float Abs(float f) { return System.Math.Abs(f); }

        public static float Clamp(float value, float min, float max)
        {
            return value < min ? min : (value > max ? max : value);
        }

        public static float Clamp01(float value)
        {
            return Clamp(value, 0, 1);
        }

        /// <summary>
        /// Uses a fixed absolute tolerance of 1e-5, while Unity's Approximately scales its
        /// tolerance with the larger magnitude, so near zero this stub is far looser.
        /// </summary>
        public static bool Approximately(float a, float b)
        {
            return Abs(a - b) < 1e-5f;
        }
    }
}
