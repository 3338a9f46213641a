using UnityEngine;

/// <summary>
/// A touch on the screen, broadcast by ScreenEventManager: EventName "SCREEN_CLICK" (a press) or
/// "SCREEN_SLIDER" (a release after a slide), the screen position and, for a slide, its movement.
/// </summary>
public class ScreenEvent
{
    public string EventName;
    public Vector3 Position;
    public Vector3 Delta;

    public ScreenEvent(string EventName, Vector3 Position, Vector3 Delta)
    {
        this.EventName = EventName;
        this.Position = Position;
        this.Delta = Delta;
    }
}
