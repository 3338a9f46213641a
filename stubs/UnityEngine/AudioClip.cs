// Stand-in for the engine's AudioClip (headless): a named clip of a given length in seconds; no samples.
namespace UnityEngine
{
    public sealed class AudioClip : Object
    {
        internal AudioClip(string name, float length)
        {
            this.name = name;
            this.length = length;
        }

        public float length { get; private set; }
    }
}
