/*
 * The battle's event hub: listeners by event type; DispatchEvent calls those of the event's type in the order they
 * were added (a listener added or removed meanwhile takes effect from the next dispatch). Destroy drops them all.
 */
using System;
using System.Collections.Generic;

public class LEventManager
{
    private static LEventManager s_Instance;

    private Dictionary<string, List<Action<LEvent>>> m_Listeners = new Dictionary<string, List<Action<LEvent>>>();

    public static LEventManager GetInstance()
    {
        if (s_Instance == null)
        {
            s_Instance = new LEventManager();
        }
        return s_Instance;
    }

    public void AddEventListener(string type, Action<LEvent> listener)
    {
        List<Action<LEvent>> list;
        if (!m_Listeners.TryGetValue(type, out list))
        {
            list = new List<Action<LEvent>>();
            m_Listeners.Add(type, list);
        }
        list.Add(listener);
    }

    public void RemoveEventListener(string type, Action<LEvent> listener)
    {
        List<Action<LEvent>> list;
        if (m_Listeners.TryGetValue(type, out list))
        {
            list.Remove(listener);
        }
    }

    public void DispatchEvent(LEvent e)
    {
        List<Action<LEvent>> list;
        if (e == null || !m_Listeners.TryGetValue(e.EventType, out list))
        {
            return;
        }
        Action<LEvent>[] listeners = list.ToArray();
        for (int i = 0; i < listeners.Length; i++)
        {
            listeners[i](e);
        }
    }

    public void Destroy()
    {
        m_Listeners.Clear();
        if (s_Instance == this)
        {
            s_Instance = null;
        }
    }
}
