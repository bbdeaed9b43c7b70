// Stands in for UnityEngine.Random: a seedable random source.
namespace UnityEngine
{
    public static class Random
    {
        private static System.Random source = new System.Random();

        public static float value
        {
            get { return (float)source.NextDouble(); }
        }

        /// <summary>Both ends included, as in Unity.</summary>
        public static float Range(float min, float max)
        {
            return min + (max - min) * value;
        }

        /// <summary>The upper end is excluded, as in Unity.</summary>
        public static int Range(int min, int max)
        {
            return max > min ? source.Next(min, max) : min;
        }
    }
}
