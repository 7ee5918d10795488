// A stand-in for the Unity engine: not Unity itself, only what the game's scripts call.
namespace UnityEngine
{
    public static class Random
    {
        private static System.Random s_Random = new System.Random();

        public static void InitState(int seed)
        {
            s_Random = new System.Random(seed);
        }

        /// <summary>
        /// The int version leaves max out; with max not above min it gives min.
        /// </summary>
        public static int Range(int min, int max)
        {
            return max <= min ? min : s_Random.Next(min, max);
        }

        /// <summary>
        /// The float version can give min and max both.
        /// </summary>
        public static float Range(float min, float max)
        {
            float t = s_Random.Next(0, 1 << 24) / (float)((1 << 24) - 1);
            return min + t * (max - min);
        }
    }
}
