// Stand-in for the Unity engine (UnityEngine.Random): not Unity's code, only what the game calls.
namespace UnityEngine
{
    public static class Random
    {
        private static readonly System.Random random = new System.Random();

        /// <summary>An int from min up to, not including, max.</summary>
        public static int Range(int min, int max) { lock (random) return max <= min ? min : random.Next(min, max); }

        /// <summary>A float from min to max, both included.</summary>
        public static float Range(float min, float max) { lock (random) return min + (float)random.NextDouble() * (max - min); }
    }
}
