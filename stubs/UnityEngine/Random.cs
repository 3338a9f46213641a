// Stand-in for the engine's Random: a System.Random behind the engine's static calls.
namespace UnityEngine
{
    public static class Random
    {
        static readonly System.Random s_Rng = new System.Random();

        // Float in [0, 1], both ends included.
        public static float value
        {
            get { return (float)(s_Rng.Next(0, 0x1000001) / (double)0x1000000); }
        }

        // Floats: min and max both included.
        public static float Range(float min, float max)
        {
            return min + (max - min) * value;
        }

        // Ints: min included, max excluded; an empty range gives min.
        public static int Range(int min, int max)
        {
            if (max == min) return min;
            if (max < min) return max + 1 + s_Rng.Next(min - max);
            return s_Rng.Next(min, max);
        }
    }
}
