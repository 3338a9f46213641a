/*
 * Timers advanced by their owner's clock: AddTimer(delay, event, type) fires the event once after delay
 * seconds (TimerType.Once) or every delay seconds (TimerType.Repeat) as UpdateX(dt) moves time on.
 * Timers added from a firing callback start counting on the next UpdateX. Destroy drops every timer.
 */
using System.Collections.Generic;

public class TimerMgr
{
    private class Timer
    {
        public float Delay;
        public float Remain;
        public TimerEvent Event;
        public TimerType Type;
        public bool Removed;
    }

    private List<Timer> m_Timers = new List<Timer>();

    public void AddTimer(float Delay, TimerEvent Event, TimerType Type = TimerType.Once)
    {
        if (Event == null)
        {
            return;
        }
        Timer T = new Timer();
        T.Delay = Delay;
        T.Remain = Delay;
        T.Event = Event;
        T.Type = Type;
        m_Timers.Add(T);
    }

    public void UpdateX(float Delta)
    {
        if (m_Timers.Count == 0)
        {
            return;
        }
        Timer[] Running = m_Timers.ToArray();
        foreach (Timer T in Running)
        {
            if (T.Removed)
            {
                continue;
            }
            T.Remain -= Delta;
            if (T.Remain > 0f)
            {
                continue;
            }
            if (T.Type == TimerType.Repeat && T.Delay > 0f)
            {
                T.Remain += T.Delay;
            }
            else
            {
                T.Removed = true;
            }
            T.Event.Excute();
        }
        m_Timers.RemoveAll(IsRemoved);
    }

    public void Destroy()
    {
        foreach (Timer T in m_Timers)
        {
            T.Removed = true;
        }
        m_Timers.Clear();
    }

    private static bool IsRemoved(Timer T)
    {
        return T.Removed;
    }
}
