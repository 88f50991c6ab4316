// Stand-in of the Unity engine (not the real engine): Random, backed by System.Random.
namespace UnityEngine
{
    public static class Random
    {
        static System.Random rng = new System.Random();

        public static void InitState(int seed) { rng = new System.Random(seed); }

        // [0, 1], both ends inclusive as in Unity.
        public static float value { get { return (float)(rng.Next(0, 0x1000001) / (double)0x1000000); } }

        public static float Range(float minInclusive, float maxInclusive) { return minInclusive + (maxInclusive - minInclusive) * value; }

        public static int Range(int minInclusive, int maxExclusive)
        {
            if (maxExclusive > minInclusive) return rng.Next(minInclusive, maxExclusive);
            if (maxExclusive < minInclusive) return rng.Next(maxExclusive + 1, minInclusive + 1);
            return minInclusive;
        }
    }
}
