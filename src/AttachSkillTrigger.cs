/*
 * Hosts a BaseSkill on a component that lives for a limited time. Subclasses drive the skill from
 * Update and count down m_LifeTime until they call Destroy.
 */
using UnityEngine;

public class AttachSkillTrigger : MonoBehaviour
{
    public virtual void Destroy()
    {
        m_Skill.Destroy();
        m_Skill = null;
        Object.Destroy(this);
    }

    public virtual void Init(SkillConfig config, Unit owner, float lifeTime, params object[] pas)
    {
        m_Skill = new BaseSkill(config, owner);
        // The last extra parameter must be a boxed int, which becomes the skill level. Targets are
        // picked only once, here at Init.
        m_Skill.SkillLevel = (int)pas[pas.Length - 1];
        m_Skill.FindTargetsByCmd();
        m_LifeTime = lifeTime;
    }

    protected void Awake()
    {
        // Update stays off until a subclass's Init turns the component back on.
        enabled = false;
    }

    protected virtual void Update()
    {

    }

    public void Pause()
    {
        m_IsPause = true;
    }

    public void Resume()
    {
        m_IsPause = false;
    }

    /// <summary>
    /// This flag is checked by the subclasses' Update, which skip the whole frame, including the
    /// lifetime countdown, while it is set.
    /// </summary>
    public bool m_IsPause;

    public float m_LifeTime;
    protected BaseSkill m_Skill;
}
