// Stand-in for the engine's AudioSource and AudioListener (headless): nothing is heard. A source keeps its clip,
// volume, loop, pitch and play/pause state; a playing clip runs on the unscaled clock (read when asked; not while
// disabled or inactive) and ends after its length unless it loops.
namespace UnityEngine
{
    public class AudioSource : Behaviour
    {
        private bool playing;
        private bool paused;
        private float baseTime;
        private float stamp;
        private float vol = 1f;
        private AudioClip clipValue;

        public AudioSource()
        {
            pitch = 1f;
            playOnAwake = true;
        }

        public bool loop { get; set; }
        public float pitch { get; set; }
        public bool playOnAwake { get; set; }

        public float volume
        {
            get { return vol; }
            set { vol = Mathf.Clamp01(value); }
        }

        public AudioClip clip
        {
            get { return clipValue; }
            set { Advance(); clipValue = value; playing = false; paused = false; baseTime = 0f; }
        }

        private static float Now { get { return Time.unscaledTime; } }

        private void Advance()
        {
            float now = Now;
            if (playing && !paused && enabled && gameObject != null && gameObject.activeInHierarchy)
            {
                baseTime += Mathf.Max(0f, now - stamp) * pitch;
                float len = clipValue != null ? clipValue.length : 0f;
                if (baseTime >= len)
                {
                    if (loop && len > 0f)
                    {
                        baseTime %= len;
                    }
                    else
                    {
                        playing = false;
                        baseTime = 0f;
                    }
                }
            }
            stamp = now;
        }

        public bool isPlaying { get { Advance(); return playing && !paused; } }

        // Starts the clip from the beginning, or resumes it when paused; without a clip nothing plays.
        public void Play()
        {
            Advance();
            if (clipValue == null)
            {
                return;
            }
            if (!(playing && paused))
            {
                baseTime = 0f;
            }
            playing = true;
            paused = false;
        }

        public void Stop()
        {
            Advance();
            playing = false;
            paused = false;
            baseTime = 0f;
        }

        public void Pause()
        {
            Advance();
            paused = playing;
        }
    }

    public class AudioListener : Behaviour
    {
        private static float vol = 1f;

        public static float volume
        {
            get { return vol; }
            set { vol = Mathf.Clamp01(value); }
        }
    }
}
