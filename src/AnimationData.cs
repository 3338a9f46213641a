/*
 * Holds one animation's settings: the AnimationEnum it plays, a name string derived from that
 * enum, a lifetime, a list of speed segments and a list of event times.
 */
using UnityEngine;
using System.Collections.Generic;
using EnumLibrary;

public class AnimationData
{
    private AnimationEnum m_NameEnum;
    private string m_Name;
    private float m_LifeTime;
    private List<SpeedData> m_SpeedDatas;
    private List<float> m_EventTime;

    /// <summary>
    /// Null lists are replaced with empty ones so callers can iterate without checks. Non-null
    /// lists are stored by reference, not copied.
    /// </summary>
    public AnimationData(AnimationEnum name, float lifeTime = 0, List<SpeedData> speedDatas = null, List<float> eventTime = null)
    {
        m_NameEnum = name;
        m_Name = AnimationName.AnimationEnum2String(m_NameEnum);
        m_LifeTime = lifeTime;
        m_SpeedDatas = speedDatas != null ? speedDatas : new List<SpeedData>();
        m_EventTime = eventTime != null ? eventTime : new List<float>();
    }

    /// <summary>
    /// Every field keeps its default, so both lists stay null until they are assigned through the
    /// properties.
    /// </summary>
    public AnimationData()
    {
    }

    public List<float> EventTime
    {
        get { return m_EventTime; }
        set { m_EventTime = value; }
    }

    public List<SpeedData> SpeedDatas
    {
        get { return m_SpeedDatas; }
        set { m_SpeedDatas = value; }
    }

    public float LifeTime
    {
        get { return m_LifeTime; }
        set { m_LifeTime = value; }
    }

    public AnimationEnum NameEnum
    {
        get { return m_NameEnum; }
        set { m_NameEnum = value; }
    }

    public string Name
    {
        get
        {
            return m_Name;
        }
        set
        {
            m_Name = value;
        }
    }

    /// <summary>
    /// The lists are cleared before being dropped. Because they are shared references, this also
    /// empties any list the caller passed in.
    /// </summary>
    public void Destroy()
    {
        m_SpeedDatas.Clear();
        m_SpeedDatas = null;
        m_EventTime.Clear();
        m_EventTime = null;
    }
}
