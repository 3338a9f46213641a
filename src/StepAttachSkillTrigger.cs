/*
 * Replays the timed events from the skill editor data for the attached skill as its lifetime runs.
 * It gathers the trigger times of bullets, effects and shakes, sorts them in ascending order, and
 * fires each one once when the elapsed time passes it.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class StepAttachSkillTrigger : AttachSkillTrigger
{
    public override void Destroy()
    {
        m_EventTime.Clear();
        m_EventTime = null;
        base.Destroy();
    }

    public override void Init(SkillConfig config, Unit owner, float lifeTime, params object[] pas)
    {
        base.Init(config, owner, lifeTime, pas);
        SkillEditorProtocol sep = GameData.Instance.SkillEditorDictionary[config.id];
        List<BulletEditorConfigItem> bullets = sep.BulletConfig;
        List<ShakeEditorConfigItem> shakes = sep.ShakeConfig;
        // Only the first entry of ConfigList supplies effect times.
        List<EffectEditorConfigItem> effects = sep.ConfigList[0].EffectList;
        m_EventTime = new List<float>();
        foreach (BulletEditorConfigItem item in bullets)
        {
            // Bullets with id 1 fire at their explode delay, and all other bullets fire at their
            // show time.
            if (item.BulletId == 1)
            {
                AddToEventTime(item.ExploreDelayTime);
            }
            else
            {
                AddToEventTime(item.BulletShowTime);
            }
        }
        foreach (EffectEditorConfigItem item in effects)
        {
            AddToEventTime(item.DelayTime);
        }
        foreach (ShakeEditorConfigItem item in shakes)
        {
            AddToEventTime(item.StartShakeTime);
        }
        m_EventTime.Sort(Sort);
        enabled = true;
    }

    private void AddToEventTime(float time)
    {
        // Times that are exactly equal as floats are stored only once.
        if (!m_EventTime.Contains(time))
        {
            m_EventTime.Add(time);
        }
    }

    private int Sort(float v1, float v2)
    {
        if (v1 > v2)
        {
            return 1;
        }
        else if (v1 < v2)
        {
            return -1;
        }
        return 0;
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
        m_PassTime += Time.deltaTime;
        // At most one event fires per frame, so with times 0.2 and 0.25 both passed in the same
        // frame, the second one fires on the next frame.
        if (m_EventTime.Count > 0 && (m_EventTimeIndex < m_EventTime.Count))
        {
            float time = m_EventTime[m_EventTimeIndex];
            if (m_PassTime > time)
            {
                // The event is reported with its scheduled time, not with the time that has
                // actually passed.
                m_Skill.AnimationTimeEventCallBack(time);
                m_EventTimeIndex += 1;
            }
        }
    }

    private List<float> m_EventTime;
    private float m_PassTime;
    private int m_EventTimeIndex;
}
