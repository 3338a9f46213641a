/*
 * A skill the unit fires by itself (normal attacks, normal, genius, counter and additional skills): the first clip
 * makes it the unit's casting skill, the last one casts it (its cooldown starts again).
 */
public class NormalSkill : BaseSkill
{
    public NormalSkill(SkillConfig conf, Unit owner)
        : base(conf, owner)
    {
    }

    public override void AnimationStartCallBack(byte step)
    {
        base.AnimationStartCallBack(step);
        if (step == 0)
        {
            m_Owner.OnSkillStart(this);
        }
        if (m_CurAnimationStep == m_SkillEditorConfig.AnimationData.Count - 1)
        {
            m_Owner.OnSkillCast();
        }
    }
}
