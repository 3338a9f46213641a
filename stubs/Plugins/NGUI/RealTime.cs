// Stand-in for NGUI's RealTime: time that ignores the time scale, read from the engine's Time
// (its unscaled frame clock, so it stays in step with the frame loop).
using UnityEngine;

public class RealTime
{
    public static float time
    {
        get { return Time.unscaledTime; }
    }

    public static float deltaTime
    {
        get { return Time.unscaledDeltaTime; }
    }
}
