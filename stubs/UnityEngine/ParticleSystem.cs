// Stand-in for the engine's ParticleSystem (headless): play/pause state, start size, loop and duration are
// kept; a playing system's time advances with the game clock (Time.time, read when asked; not while its object is
// inactive), wrapping when it loops and stopping at the end when it does not. No particle is emitted or drawn.
namespace UnityEngine
{
    public class ParticleSystem : Component
    {
        private bool playing;
        private bool paused;
        private float baseTime;
        private float stamp;

        public ParticleSystem()
        {
            loop = true;
            duration = 5f;
            startSize = 1f;
            playbackSpeed = 1f;
            playOnAwake = true;
        }

        public bool loop { get; set; }
        public float duration { get; set; }
        public float startSize { get; set; }
        public float playbackSpeed { get; set; }
        public bool playOnAwake { get; set; }

        private void Advance()
        {
            float now = Time.time;
            if (playing && !paused && gameObject != null && gameObject.activeInHierarchy)
            {
                baseTime += Mathf.Max(0f, now - stamp) * playbackSpeed;
                if (baseTime >= duration)
                {
                    if (loop && duration > 0f)
                    {
                        baseTime %= duration;
                    }
                    else
                    {
                        baseTime = duration;
                        playing = false;
                    }
                }
            }
            stamp = now;
        }

        public float time
        {
            get { Advance(); return baseTime; }
            set { Advance(); baseTime = Mathf.Clamp(value, 0f, duration); }
        }

        private ParticleSystem[] Systems(bool withChildren)
        {
            if (withChildren && gameObject != null)
            {
                return gameObject.GetComponentsInChildren<ParticleSystem>(true);
            }
            return new ParticleSystem[] { this };
        }

        public void Play()
        {
            Play(true);
        }

        // Starts (or resumes) this system and, with withChildren, those below it.
        public void Play(bool withChildren)
        {
            foreach (ParticleSystem ps in Systems(withChildren))
            {
                ps.Advance();
                if (!ps.playing)
                {
                    ps.baseTime = 0f;
                }
                ps.playing = true;
                ps.paused = false;
            }
        }

        public void Pause(bool withChildren)
        {
            foreach (ParticleSystem ps in Systems(withChildren))
            {
                ps.Advance();
                ps.paused = true;
            }
        }

        // Removes all particles; there are none to remove, the play state is unchanged.
        public void Clear()
        {
            Clear(true);
        }

        public void Clear(bool withChildren)
        {
        }

        // Fast-forwards from the start by t seconds and leaves the system paused there.
        public void Simulate(float t)
        {
            Simulate(t, true);
        }

        public void Simulate(float t, bool withChildren)
        {
            foreach (ParticleSystem ps in Systems(withChildren))
            {
                ps.Advance();
                ps.playing = true;
                ps.paused = true;
                ps.baseTime = ps.loop && ps.duration > 0f ? t % ps.duration : Mathf.Min(t, ps.duration);
            }
        }
    }
}
