/*
 * A unit event ("dead"): TriggerUid is the uid of the unit concerned.
 */
public class UnitEvent : LEvent
{
    public int TriggerUid;

    public UnitEvent(string type)
        : base(type)
    {
    }
}
