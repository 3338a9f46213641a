/*
 * Plays a pooled battle effect that fades while it moves. Awake reads the offset set on the
 * position tween and despawns the object when the fade ends. Play restarts both tweens from
 * wherever the object is.
 */
using UnityEngine;

public class BattleCommonEffect : MonoBehaviour 
{
    private TweenAlpha m_TweenAlpha;
    private TweenPosition m_TweenPos;

    private Vector3 m_InitForm;
    private Vector3 m_InitTo;

    public BattleCommonEffect()
    {
        
    }

    public void Play()
    {
        Vector3 nowPos = transform.localPosition;
        m_TweenPos.from = nowPos;
        // The authored tween end is used as a relative offset: with (0,50,0), a start at (100,0,0)
        // moves to (100,50,0).
        m_TweenPos.to = new Vector3(nowPos.x + m_InitTo.x, nowPos.y + m_InitTo.y, nowPos.z + m_InitTo.z);
        m_TweenAlpha.PlayForward();
        m_TweenPos.PlayForward();
    }
	void Awake()
    {
        m_TweenAlpha = transform.GetComponent<TweenAlpha>();
        m_TweenPos = transform.GetComponent<TweenPosition>();
        m_InitForm = m_TweenPos.from;
        m_InitTo = m_TweenPos.to;
        EventDelegate.Add(m_TweenAlpha.onFinished, delegate()
        {
            PoolTool.DespawnUI(transform);
        });
    }
}
