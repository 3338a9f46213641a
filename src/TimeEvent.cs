/*
 * A timing event ("timing"): TriggerId says which timer fired.
 */
public class TimeEvent : LEvent
{
    public int TriggerId;

    public TimeEvent(string type)
        : base(type)
    {
    }
}
