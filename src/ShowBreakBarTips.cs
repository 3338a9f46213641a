/*
 * Shows its object for the given number of seconds, counted from initShowBreakBarTips, then
 * deactivates itself.
 */
using UnityEngine;

public class ShowBreakBarTips : BattleUIEffect
{
    private float m_curTime;
    private float m_lifeTime;
    private bool m_start;

    public void initShowBreakBarTips(float _lifeTime)
    {
        m_start = false;
        m_curTime = 0;
        m_lifeTime = _lifeTime;
        gameObject.SetActive(true);
        m_start = true;
    }
    void Update()
    {
        if (!m_start)
        {
            return;
        }

        m_curTime += Time.deltaTime;

        if (m_curTime >= m_lifeTime)
        {
            gameObject.SetActive(false);
            m_start = false;
        }
    }
}
