/*
 * Animates an experience slider from begPrec at begLv to endPrec at endLv over maxTime seconds,
 * wrapping the bar each time a level is passed. Total progress is computed once, then spread
 * linearly over time. Each frame the fractional part goes to the slider, and a rise in the integer
 * part counts one level gained.
 */
using UnityEngine;

public class ShowExpBar : MonoBehaviour
{
    public UISlider m_SldBar;
    private int m_begLv;
    private int m_endLv;
    private float m_begPrec, m_endPrec;
    private float m_maxTime;
    private int m_deltaLv;
    private float m_sumAddPrec;
    private float m_curTime;
    private int m_prevInt;

    private bool m_ExecExpBar;

    public void StartShowExpBar(int begLv, int endLv, float begPrec, float endPrec, float maxTime = 2f)
    {
        m_ExecExpBar = false;

        m_begLv = begLv;
        m_endLv = endLv;
        m_begPrec = begPrec;
        m_endPrec = endPrec;
        m_maxTime = maxTime;

        m_deltaLv = m_endLv - m_begLv;
        if (0 == m_deltaLv)
        {
            m_sumAddPrec = m_endPrec - m_begPrec;
        }
        else
        {
            // The fill left in the first level, plus one per full level between, plus the end
            // fraction. Level 3 at 0.6 to level 5 at 0.2 gives 0.4 + 1 + 0.2 = 1.6.
            m_sumAddPrec = 1f - m_begPrec + (m_deltaLv - 1) + m_endPrec;
        }
        m_prevInt = (int)m_begPrec;

        m_curTime = 0;
        m_SldBar.value = m_begPrec;
        m_ExecExpBar = true;
    }

	// Use this for initialization
	void Start () 
    {
	}
	
	// Update is called once per frame
	void Update () 
    {
        if (!m_ExecExpBar)
        {
            return;
        }

        m_curTime += Time.deltaTime;
        if (m_curTime>=m_maxTime)
        {
            m_curTime = m_maxTime;
            m_ExecExpBar = false;
        }

        float addPrec = m_sumAddPrec * (m_curTime / m_maxTime);
        float curPrec = m_begPrec + addPrec;
        int intPrec = (int)curPrec;
        float floatPrec = curPrec - intPrec;
        // A whole-number point shows a full bar rather than an empty one, so ending exactly on a
        // level boundary leaves the bar at 1.
        if (floatPrec <0.0001f)
        {
            floatPrec = 1;
        }

        m_SldBar.value = floatPrec;
        // Each rise in the integer part counts one level gained, never past m_endLv.
        if (intPrec-m_prevInt>=1)
        {
            if (m_begLv < m_endLv)
            {
                ++m_begLv;
            }
        }
        m_prevInt = intPrec;
	}
}
