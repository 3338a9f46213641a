// Stand-in for the engine's legacy Animation, AnimationState, AnimationClip and the Animator (headless): clips have
// a name and a length, states keep play state, speed and time. A playing state's time advances with the game clock
// (Time.time, read when asked; not while its object is inactive); a Once/Default state stops and rewinds at its
// end, Loop and PingPong run on. Nothing is posed or drawn.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum AnimationCullingType
    {
        AlwaysAnimate = 0,
    }

    public sealed class AnimationClip : Object
    {
        internal AnimationClip(string name, float length)
        {
            this.name = name;
            this.length = length;
        }

        public float length { get; internal set; }
        public WrapMode wrapMode { get; set; }
    }

    public sealed class AnimationState
    {
        private readonly Animation owner;
        private bool playing;
        private float baseTime;
        private float stamp;
        private float speedValue = 1f;

        internal AnimationState(Animation owner, AnimationClip clip, string name)
        {
            this.owner = owner;
            this.clip = clip;
            this.name = name;
            wrapMode = clip.wrapMode != WrapMode.Default ? clip.wrapMode : owner.wrapMode;
            weight = 0f;
        }

        public AnimationClip clip { get; private set; }
        public string name { get; set; }
        public float length { get { return clip.length; } }
        public WrapMode wrapMode { get; set; }
        public float weight { get; set; }

        // Folds the elapsed play time into baseTime, then stops the state at the end of a Once/Default clip.
        private void Advance()
        {
            float now = Time.time;
            if (playing && owner.enabled && owner.gameObject != null && owner.gameObject.activeInHierarchy)
            {
                baseTime += Mathf.Max(0f, now - stamp) * speedValue;
                bool once = wrapMode == WrapMode.Once || wrapMode == WrapMode.Default;
                if (once && ((speedValue >= 0f && baseTime >= length) || (speedValue < 0f && baseTime <= 0f)))
                {
                    playing = false;
                    baseTime = 0f;
                    weight = 0f;
                }
            }
            stamp = now;
        }

        public bool enabled
        {
            get { Advance(); return playing; }
            set { Advance(); playing = value; }
        }

        public float time
        {
            get { Advance(); return baseTime; }
            set { Advance(); baseTime = value; }
        }

        public float speed
        {
            get { return speedValue; }
            set { Advance(); speedValue = value; }
        }
    }

    public class Animation : Behaviour, IEnumerable, ITextConfigured
    {
        private List<AnimationClip> clips = new List<AnimationClip>();
        private Dictionary<string, AnimationState> states;
        private List<string> order;
        private int statesOwner;
        private WrapMode wrap;

        public AnimationCullingType cullingType { get; set; }
        public AnimationClip clip { get; set; }

        // Each copy (Instantiate) gets its own states, made from the clip list.
        private Dictionary<string, AnimationState> States
        {
            get
            {
                if (states == null || statesOwner != GetInstanceID())
                {
                    states = new Dictionary<string, AnimationState>();
                    order = new List<string>();
                    statesOwner = GetInstanceID();
                    List<AnimationClip> list = new List<AnimationClip>(clips);
                    clips = new List<AnimationClip>();
                    foreach (AnimationClip c in list)
                    {
                        AddClip(c, c.name);
                    }
                }
                return states;
            }
        }

        // Sets the wrap mode of all states (and of those added later).
        public WrapMode wrapMode
        {
            get { return wrap; }
            set
            {
                wrap = value;
                foreach (AnimationState s in States.Values)
                {
                    s.wrapMode = value;
                }
            }
        }

        public AnimationState this[string name]
        {
            get
            {
                AnimationState s;
                return name != null && States.TryGetValue(name, out s) ? s : null;
            }
        }

        public void AddClip(AnimationClip clip, string newName)
        {
            AnimationState s = new AnimationState(this, clip, newName);
            if (!States.ContainsKey(newName))
            {
                order.Add(newName);
            }
            states[newName] = s;
            clips.Add(clip);
            if (this.clip == null)
            {
                this.clip = clip;
            }
        }

        public AnimationClip GetClip(string name)
        {
            AnimationState s = this[name];
            return s != null ? s.clip : null;
        }

        // Starts the named state (without rewinding it if it already plays) and stops the others.
        public bool Play(string animation)
        {
            AnimationState target = this[animation];
            if (target == null)
            {
                return false;
            }
            foreach (AnimationState s in States.Values)
            {
                if (s != target && s.enabled)
                {
                    s.enabled = false;
                    s.time = 0f;
                    s.weight = 0f;
                }
            }
            target.enabled = true;
            target.weight = 1f;
            return true;
        }

        // Headless: the fade is not blended; the named state takes over at once.
        public void CrossFade(string animation)
        {
            Play(animation);
        }

        public void CrossFade(string animation, float fadeLength)
        {
            Play(animation);
        }

        // Stops and rewinds every state.
        public void Stop()
        {
            foreach (AnimationState s in States.Values)
            {
                s.enabled = false;
                s.time = 0f;
                s.weight = 0f;
            }
        }

        // Prefab text: clips=<name>:<seconds>[:<WrapMode>];...  and clip=<name> (the default clip).
        bool ITextConfigured.Configure(string key, string value)
        {
            if (key == "clips")
            {
                foreach (string item in value.Split(';'))
                {
                    string[] p = item.Split(':');
                    AnimationClip c = new AnimationClip(p[0], p.Length > 1 ? TextFormat.Float(p[1]) : 0f);
                    if (p.Length > 2)
                    {
                        c.wrapMode = (WrapMode)System.Enum.Parse(typeof(WrapMode), p[2], true);
                    }
                    AddClip(c, c.name);
                }
                return true;
            }
            if (key == "clip")
            {
                clip = GetClip(value);
                return true;
            }
            return false;
        }

        public IEnumerator GetEnumerator()
        {
            List<AnimationState> list = new List<AnimationState>();
            Dictionary<string, AnimationState> all = States;
            foreach (string n in order)
            {
                list.Add(all[n]);
            }
            return list.GetEnumerator();
        }
    }

    // Stand-in for the engine's Animator: enabling and disabling is the only state the game uses.
    public class Animator : Behaviour
    {
    }
}
