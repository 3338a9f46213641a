/*
 * Lazily created singleton that keeps two duplicate-free lists of AreaBuffObject, one for area
 * buffs and one for halos. Removing an element from either list also calls its Destroy, and
 * removing an element that is not in the list does nothing. Pause and Resume only reach the
 * area-buff list.
 */
using UnityEngine;
using System.Collections.Generic;

public class AreaBuffObjectManager
{
    private static AreaBuffObjectManager m_Instance;
    private List<AreaBuffObject> m_AreaBuffs;
    private List<AreaBuffObject> m_Halos;

    private AreaBuffObjectManager()
    {
        m_AreaBuffs = new List<AreaBuffObject>();
        m_Halos = new List<AreaBuffObject>();
    }

    /// <summary>
    /// Clears the static instance first, so a later GetInstance builds a new, empty manager while
    /// this one destroys its elements.
    /// </summary>
    public void Destroy()
    {
        m_Instance = null;
        ClearAllAreaBuffObject();
        ClearAllHalo();
    }


    public static AreaBuffObjectManager GetInstance()
    {
        if (m_Instance == null)
        {
            m_Instance = new AreaBuffObjectManager();
        }
        return m_Instance;
    }
    
    public void AddHalo(AreaBuffObject element)
    {
        if (!m_Halos.Contains(element))
        {
            m_Halos.Add(element);
        }
    }

    public void RemoveHalo(AreaBuffObject element)
    {
        if (m_Halos.Contains(element))
        {
            m_Halos.Remove(element);
            element.Destroy();
        }
    }

    public void AddAreaBuff(AreaBuffObject element)
    {
        if (!m_AreaBuffs.Contains(element))
        {
            m_AreaBuffs.Add(element);
        }
    }

    public void RemoveAreaBuff(AreaBuffObject element)
    {
        if (m_AreaBuffs.Contains(element))
        {
            m_AreaBuffs.Remove(element);
            element.Destroy();
        }
    }

    /// <summary>
    /// Always removes index 0 through RemoveAreaBuff, so each element is destroyed and the loop
    /// ends when the list is empty.
    /// </summary>
    public void ClearAllAreaBuffObject()
    {
        while (m_AreaBuffs.Count > 0)
        {
            RemoveAreaBuff(m_AreaBuffs[0]);
        }
    }

    public void ClearAllHalo()
    {
        while (m_Halos.Count > 0)
        {
            RemoveHalo(m_Halos[0]);
        }
    }

    public void Pause()
    {
        int count = m_AreaBuffs.Count;
        for (int i = 0; i < count; i++ )
        {
            m_AreaBuffs[ i ].Pause();
        }
    }

    public void Resume()
    {
        int count = m_AreaBuffs.Count;
        for (int i = 0; i < count; i++)
        {
            m_AreaBuffs[i].Resume();
        }
    }
}
