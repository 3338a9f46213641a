/*
 * Runs the UI's code-driven tweens: AddTweener(go, Hash("scale", Hash(...), "alpha", Hash(...),
 * "position", Hash(...))). Each kind waits its "delay", then moves from the value the object has at that
 * moment to the target over "time" seconds with the easing "Method", calling "OnUpdate" every step and
 * "OnComplete" at the end (TweenerCallBack.TweenCallBack or a Lua function, given the tweened object).
 * Keys: scale {scaleX, scaleY, scaleZ}, alpha {alpha} (UIPanel or UIWidget on the object), position {x, y, z,
 * islocal}. A missing axis keeps its current value. The manager is a component on its own object and
 * advances its tweens every frame in unscaled time.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using LuaInterface;
using UnityEngine;

public class TweenerManager : MonoBehaviour
{
    /// <summary>
    /// One tween of one kind on one object. AddTweener makes one per recognised kind, so a single
    /// call can start up to three tweens that run side by side. Args is kept because the target
    /// values are only read in Begin.
    /// </summary>
    private class Tween
    {
        public GameObject Target;
        public string Kind;
        public Hashtable Args;
        public float Delay;
        public float Duration;
        /// <summary>
        /// Time is first counted against Delay, then, once the delay is taken off, into the tween.
        /// With Delay 0.5 and frames of 0.2 s it reads 0.2, 0.4 and 0.6, then starts at 0.1.
        /// </summary>
        public float Elapsed;
        public bool Started;
        public string Method;
        /// <summary>
        /// For alpha only x is used; y and z stay 0.
        /// </summary>
        public Vector3 From;
        public Vector3 To;
        public bool IsLocal;
        /// <summary>
        /// A TweenerCallBack.TweenCallBack or a LuaFunction; Call ignores any other value.
        /// </summary>
        public object OnComplete;
        public object OnUpdate;
    }

    private static TweenerManager _Instance;
    private List<Tween> m_Tweens = new List<Tween>();

    /// <summary>
    /// The first call builds the object, kept across scene loads; later calls return the same
    /// component.
    /// </summary>
    public static TweenerManager GetInstance()
    {
        if (_Instance == null)
        {
            GameObject Go = new GameObject("TweenerManager");
            DontDestroyOnLoad(Go);
            _Instance = Go.AddComponent<TweenerManager>();
        }
        return _Instance;
    }

    /// <summary>
    /// Builds a Hashtable from key, value, key, value ...
    /// </summary>
    public static Hashtable Hash(params object[] Args)
    {
        Hashtable Table = new Hashtable();
        if (Args == null)
        {
            return Table;
        }
        // Reads key/value pairs, dropping a trailing key without a value: Hash("a", 1, "b") gives
        // only a = 1. A repeated key keeps its last value.
        for (int i = 0; i + 1 < Args.Length; i += 2)
        {
            Table[Args[i]] = Args[i + 1];
        }
        return Table;
    }

    public void AddTweener(GameObject Target, Hashtable Args)
    {
        if (Target == null || Args == null)
        {
            return;
        }
        // Each top-level entry is one kind. Entries whose key is not scale, alpha or position, or
        // whose value is not a Hashtable, make no tween.
        foreach (DictionaryEntry Entry in Args)
        {
            string Kind = Entry.Key as string;
            Hashtable Params = Entry.Value as Hashtable;
            if (Params == null || (Kind != "scale" && Kind != "alpha" && Kind != "position"))
            {
                continue;
            }
            Tween T = new Tween();
            T.Target = Target;
            T.Kind = Kind;
            T.Args = Params;
            T.Delay = GetFloat(Params, "delay", 0f);
            T.Duration = GetFloat(Params, "time", 1f);
            T.Method = Params["Method"] as string;
            // Only a boxed bool counts; a number or string here means world position.
            T.IsLocal = Params["islocal"] is bool && (bool)Params["islocal"];
            T.OnComplete = Params["OnComplete"];
            T.OnUpdate = Params["OnUpdate"];
            m_Tweens.Add(T);
        }
    }

    private void Update()
    {
        if (m_Tweens.Count == 0)
        {
            return;
        }
        float Delta = Time.unscaledDeltaTime;
        // The loop walks a copy, so callbacks may add tweens without breaking it. Tweens they add
        // start counting on the next frame.
        Tween[] Running = m_Tweens.ToArray();
        foreach (Tween T in Running)
        {
            // A destroyed Unity object compares equal to null, so its tween is dropped without
            // calling OnComplete.
            if (T.Target == null)
            {
                m_Tweens.Remove(T);
                continue;
            }
            T.Elapsed += Delta;
            if (!T.Started)
            {
                if (T.Elapsed < T.Delay)
                {
                    continue;
                }
                // Keeps the time past the delay, so the first frame is not behind.
                T.Elapsed -= T.Delay;
                T.Started = true;
                Begin(T);
            }
            // A Duration of 0 or less jumps straight to the target on the first frame after the
            // delay. With Duration 2 and Elapsed 0.5, Factor is 0.25.
            float Factor = T.Duration > 0f ? Mathf.Clamp01(T.Elapsed / T.Duration) : 1f;
            // LerpUnclamped lets the back curves overshoot From and To.
            Apply(T, Vector3.LerpUnclamped(T.From, T.To, Ease(T.Method, Factor)));
            Call(T.OnUpdate, T.Target);
            // OnUpdate has already run for this last step. The tween leaves the list before
            // OnComplete, so a new tween added there on the same object is not the one removed.
            if (Factor >= 1f)
            {
                m_Tweens.Remove(T);
                Call(T.OnComplete, T.Target);
            }
        }
    }

    // Start values are taken when the tween begins, after its delay.
    private void Begin(Tween T)
    {
        // From is the live value at this moment; each target axis falls back to From, so missing
        // keys hold still.
        Transform Trans = T.Target.transform;
        switch (T.Kind)
        {
            case "scale":
                T.From = Trans.localScale;
                T.To = new Vector3(GetFloat(T.Args, "scaleX", T.From.x), GetFloat(T.Args, "scaleY", T.From.y), GetFloat(T.Args, "scaleZ", T.From.z));
                break;
            case "position":
                T.From = T.IsLocal ? Trans.localPosition : Trans.position;
                T.To = new Vector3(GetFloat(T.Args, "x", T.From.x), GetFloat(T.Args, "y", T.From.y), GetFloat(T.Args, "z", T.From.z));
                break;
            case "alpha":
                // Alpha is carried in x so the same Vector3 lerp serves all three kinds.
                T.From = new Vector3(GetAlpha(T.Target), 0f, 0f);
                T.To = new Vector3(GetFloat(T.Args, "alpha", T.From.x), 0f, 0f);
                break;
        }
    }

    private void Apply(Tween T, Vector3 Value)
    {
        Transform Trans = T.Target.transform;
        switch (T.Kind)
        {
            case "scale":
                Trans.localScale = Value;
                break;
            case "position":
                if (T.IsLocal)
                {
                    Trans.localPosition = Value;
                }
                else
                {
                    Trans.position = Value;
                }
                break;
            case "alpha":
                SetAlpha(T.Target, Value.x);
                break;
        }
    }

    /// <summary>
    /// UIPanel wins over UIWidget. An object with neither reads as 1, and SetAlpha then changes
    /// nothing.
    /// </summary>
    private static float GetAlpha(GameObject Go)
    {
        UIPanel Panel = Go.GetComponent<UIPanel>();
        if (Panel != null)
        {
            return Panel.alpha;
        }
        UIWidget Widget = Go.GetComponent<UIWidget>();
        return Widget != null ? Widget.alpha : 1f;
    }

    private static void SetAlpha(GameObject Go, float Alpha)
    {
        UIPanel Panel = Go.GetComponent<UIPanel>();
        if (Panel != null)
        {
            Panel.alpha = Alpha;
            return;
        }
        UIWidget Widget = Go.GetComponent<UIWidget>();
        if (Widget != null)
        {
            Widget.alpha = Alpha;
        }
    }

    private static void Call(object CallBack, GameObject Go)
    {
        if (CallBack is TweenerCallBack.TweenCallBack)
        {
            ((TweenerCallBack.TweenCallBack)CallBack)(Go);
        }
        else if (CallBack is LuaFunction)
        {
            ((LuaFunction)CallBack).Call(Go);
        }
    }

    /// <summary>
    /// Numbers of any type, Lua doubles included, are converted; null and values that are not
    /// IConvertible give the default.
    /// </summary>
    private static float GetFloat(Hashtable Args, string Key, float Default)
    {
        object Value = Args[Key];
        if (Value == null || !(Value is IConvertible))
        {
            return Default;
        }
        return Convert.ToSingle(Value);
    }

    // Easing curves by iTween's names; an unknown name is linear.
    private static float Ease(string Method, float t)
    {
        // c1 sets how far the back curves overshoot. easeInBack at t = 0.5 is 2.70158·0.125 −
        // 1.70158·0.25 ≈ −0.088, so it first moves away from the target.
        const float c1 = 1.70158f;
        const float c3 = c1 + 1f;
        switch (Method)
        {
            // Each curve gives 0 at t = 0 and 1 at t = 1, so the tween starts at From and ends
            // exactly on To.
            case "easeInQuad":
                return t * t;
            case "easeOutQuad":
                return 1f - (1f - t) * (1f - t);
            case "easeInOutQuad":
                return t < 0.5f ? 2f * t * t : 1f - 2f * (1f - t) * (1f - t);
            case "easeInCubic":
                return t * t * t;
            case "easeOutCubic":
                return 1f - (1f - t) * (1f - t) * (1f - t);
            case "easeInBack":
                return c3 * t * t * t - c1 * t * t;
            case "easeOutBack":
                return 1f + c3 * (t - 1f) * (t - 1f) * (t - 1f) + c1 * (t - 1f) * (t - 1f);
            default:
                return t;
        }
    }
}
