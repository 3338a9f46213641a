/*
 * A battle event dispatched through LEventManager; EventType names it ("dead", "eng_full",
 * "active_skill_release_completed", "timing").
 */
public class LEvent
{
    private string m_EventType;

    public LEvent(string type)
    {
        m_EventType = type;
    }

    public string EventType
    {
        get { return m_EventType; }
    }
}
