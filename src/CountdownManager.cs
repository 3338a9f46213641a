/*
 * The battle clock: Init(total seconds, tick interval) sets it, Start runs it, UpdateX (once a frame)
 * counts RemainTime down by the frame time and calls every registered callback each time a tick
 * interval passes (and once more when it reaches 0). Pause/Resume hold it; Destroy ends it.
 */
using System.Collections.Generic;
using UnityEngine;

public class CountdownManager
{
    public delegate void CountdownCallBack();

    private static CountdownManager _Instance;

    private float m_TotalTime;
    private float m_RemainTime;
    private float m_Interval = 1f;
    /// <summary>
    /// Seconds counted since the last tick.
    /// </summary>
    private float m_TickTime;
    private bool m_IsRunning;
    private bool m_IsPaused;
    private List<CountdownCallBack> m_CallBacks = new List<CountdownCallBack>();

    public static CountdownManager GetInstance()
    {
        if (_Instance == null)
        {
            _Instance = new CountdownManager();
        }
        return _Instance;
    }

    public float TotalTime
    {
        get { return m_TotalTime; }
    }

    public float RemainTime
    {
        get { return m_RemainTime; }
    }

    /// <summary>
    /// Sets the clock without starting it; callbacks registered earlier stay. A non-positive
    /// Interval becomes one second.
    /// </summary>
    public void Init(float TotalTime, float Interval)
    {
        m_TotalTime = TotalTime;
        m_RemainTime = TotalTime;
        m_Interval = Interval > 0f ? Interval : 1f;
        m_TickTime = 0f;
        m_IsRunning = false;
        m_IsPaused = false;
    }

    public void RegisterCallback(CountdownCallBack CallBack)
    {
        // A delegate already registered is not added again, so it still fires once per tick.
        if (CallBack != null && !m_CallBacks.Contains(CallBack))
        {
            m_CallBacks.Add(CallBack);
        }
    }

    public void Start()
    {
        // With no time left the clock stays stopped, so no callback fires.
        m_IsRunning = m_RemainTime > 0f;
        m_IsPaused = false;
        m_TickTime = 0f;
    }

    public void Pause()
    {
        m_IsPaused = true;
    }

    public void Resume()
    {
        m_IsPaused = false;
    }

    public void UpdateX()
    {
        if (!m_IsRunning || m_IsPaused)
        {
            return;
        }
        // Clamping keeps RemainTime from going below zero: with 0.3 left and a 0.5 frame, Delta is
        // 0.3 and this frame ends the clock.
        float Delta = Mathf.Min(Time.deltaTime, m_RemainTime);
        m_RemainTime -= Delta;
        m_TickTime += Delta;
        bool Ended = m_RemainTime <= 0f;
        if (Ended)
        {
            m_RemainTime = 0f;
            m_IsRunning = false;
        }
        if (m_TickTime >= m_Interval || Ended)
        {
            // The overshoot carries over: interval 1 and TickTime 1.2 leave 0.2. One round of
            // callbacks runs per frame even if a frame spans several intervals.
            m_TickTime = Ended ? 0f : m_TickTime - m_Interval;
            // Iterating a copy lets a callback register others without breaking the loop.
            foreach (CountdownCallBack CallBack in m_CallBacks.ToArray())
            {
                CallBack();
            }
        }
    }

    public void Destroy()
    {
        m_CallBacks.Clear();
        m_IsRunning = false;
        // Clearing the singleton makes the next GetInstance build a fresh clock.
        if (_Instance == this)
        {
            _Instance = null;
        }
    }
}
