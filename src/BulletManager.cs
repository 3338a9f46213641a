/*
 * Lazily created singleton that keeps the live bullets so they can be paused, resumed and
 * destroyed together. A bullet leaves the list and is destroyed when it calls End.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class BulletManager
{
    private static BulletManager m_Instance;
    private List<BaseBullet> m_Bullets = new List<BaseBullet>();

    private BulletManager()
    {
    }

    public void Destroy()
    {
        foreach (BaseBullet bullet in m_Bullets)
        {
            bullet.Destroy();
        }
        m_Bullets.Clear();
        // Clearing the instance makes the next GetInstance build a fresh manager.
        m_Bullets = null;
        m_Instance = null;
    }

    public static BulletManager GetInstance()
    {
        if (m_Instance == null)
        {
            m_Instance = new BulletManager();
        }

        return m_Instance;
    }

    public void Add(BaseBullet bullet)
    {
        // Duplicates are ignored, so each bullet appears at most once.
        if (!m_Bullets.Contains(bullet))
        {
            m_Bullets.Add(bullet);
        }
    }

    public void Remove(BaseBullet bullet)
    {
        // Destroy runs only for a listed bullet, so a second removal of the same bullet does
        // nothing.
        if (m_Bullets.Contains(bullet))
        {
            m_Bullets.Remove(bullet);
            bullet.Destroy();
        }
    }

    public void Pause()
    {
        for (int i = 0, icnt = m_Bullets.Count; i < icnt; i++)
        {
            m_Bullets[i].Pause();
        }
    }

    public void Resume()
    {
        for (int i = 0, icnt = m_Bullets.Count; i < icnt; i++)
        {
            m_Bullets[i].Resume();
        }
    }
}
