/*
 * Repeats the attached skill's time-zero event at a fixed interval until its lifetime runs out.
 * The interval comes from the first extra Init parameter, which must be a boxed float.
 */
using UnityEngine;

public class IntervalAttachSkillTrigger : AttachSkillTrigger
{
    public override void Init(SkillConfig config, Unit owner, float lifeTime, params object[] pas)
    {
        base.Init(config, owner, lifeTime, pas);
        m_IntervalTime = (float)pas[0];
        m_PassIntervalTime = 0;
        enabled = true;
    }

    protected override void Update()
    {
        if (m_IsPause)
        {
            return;
        }
        m_LifeTime -= Time.deltaTime;
        if (m_LifeTime < 0)
        {
            Destroy();
            return;
        }
        m_PassIntervalTime += Time.deltaTime;
        // The accumulated time is reset to 0, so any excess over the interval is dropped. With an
        // interval of 1.0 and frames of 0.3, the event fires on the fourth frame, at 1.2.
        if (m_PassIntervalTime > m_IntervalTime)
        {
            m_PassIntervalTime = 0;
            m_Skill.AnimationTimeEventCallBack(0);
        }
    }

    private float m_IntervalTime;
    private float m_PassIntervalTime;
}
