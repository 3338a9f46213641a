// Stand-in for NGUI's UITweener: the base of the tweens. Once enabled it waits `delay` seconds, then
// moves its factor from 0 to 1 (or back) over `duration` seconds, one step per frame, lets the
// subclass apply the value, and at the end disables itself and runs onFinished (with `current` set).
using System.Collections.Generic;
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
    public static UITweener current;

    public float delay = 0f;
    public float duration = 1f;
    public bool ignoreTimeScale = true;
    public List<EventDelegate> onFinished = new List<EventDelegate>();

    private float mFactor = 0f;
    private float mDirection = 1f;
    private bool mStarted = false;
    private float mStartTime = 0f;

    void Update()
    {
        float time = ignoreTimeScale ? RealTime.time : Time.time;
        float delta = ignoreTimeScale ? RealTime.deltaTime : Time.deltaTime;
        if (!mStarted)
        {
            mStarted = true;
            mStartTime = time + delay;
        }
        if (time < mStartTime)
        {
            return;
        }
        delta = Mathf.Min(delta, time - mStartTime);
        mFactor += (duration > 0f ? delta / duration : 1f) * mDirection;
        bool finished = mDirection > 0f ? mFactor >= 1f : mFactor <= 0f;
        mFactor = Mathf.Clamp01(mFactor);
        OnUpdate(mFactor, finished);
        if (finished)
        {
            enabled = false;
            UITweener before = current;
            current = this;
            EventDelegate.Execute(onFinished);
            current = before;
        }
    }

    // Back to the start of the current direction: the delay counts again and the start value is applied.
    public void ResetToBeginning()
    {
        mStarted = false;
        mFactor = mDirection < 0f ? 1f : 0f;
        OnUpdate(mFactor, false);
    }

    public void Play(bool forward)
    {
        mDirection = forward ? 1f : -1f;
        enabled = true;
    }

    public void PlayForward()
    {
        Play(true);
    }

    // Applies the tweened value for factor 0..1.
    protected abstract void OnUpdate(float factor, bool isFinished);
}
