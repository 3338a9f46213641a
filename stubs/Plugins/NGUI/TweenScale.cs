// Stand-in for NGUI's TweenScale: scales its object's local scale from `from` to `to`. `middle` and
// `midTime` are this project's addition: when midTime (seconds, within duration) is set, the scale
// goes from -> middle until midTime, then middle -> to for the rest of the duration.
using UnityEngine;

public class TweenScale : UITweener
{
    public Vector3 from = Vector3.one;
    public Vector3 to = Vector3.one;
    public Vector3 middle = Vector3.one;
    public float midTime = 0f;

    protected override void OnUpdate(float factor, bool isFinished)
    {
        if (midTime > 0f && midTime < duration)
        {
            float t = factor * duration;
            if (t < midTime)
            {
                transform.localScale = Vector3.Lerp(from, middle, t / midTime);
            }
            else
            {
                transform.localScale = Vector3.Lerp(middle, to, (t - midTime) / (duration - midTime));
            }
            return;
        }
        transform.localScale = from * (1f - factor) + to * factor;
    }
}
