// Stand-in for UnityEngine.Random.
namespace UnityEngine
{
    public static class Random
    {
        private static readonly System.Random _random = new System.Random();

        /// <summary>
        /// Never returns maxInclusive, since NextDouble is below 1; Unity's float Range can return
        /// it.
        /// </summary>
        public static float Range(float minInclusive, float maxInclusive)
        {
            return minInclusive + (float)_random.NextDouble() * (maxInclusive - minInclusive);
        }
    }
}
