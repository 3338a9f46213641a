/*
 * Spinning along a line while its skill lasts (Enter(speed, direction, skill, bullet, selector),
 * CommandLinePegTopModel): the unit rolls straight on (stopping at the edge of the area) and every unit the selector
 * finds around it is hit once by the skill's hit commands; no other skill starts. When the skill ends the unit goes
 * back to its own model.
 */
using System.Collections.Generic;
using UnityEngine;

public class LinePegTopModel : ActionModel
{
    private float m_Speed;
    private Vector3 m_Dir;
    private BaseSkill m_Skill;
    private BulletEditorConfigItem m_Bullet;
    private TargetSelectorConfig m_SelectorConfig;
    private TargetSelector m_Selector;
    private List<Unit> m_HitUnits = new List<Unit>();

    public LinePegTopModel(Unit owner, params object[] pas)
        : base(owner, pas)
    {
        m_Speed = System.Convert.ToSingle(pas[0]);
        m_Dir = (Vector3)pas[1];
        m_Skill = pas[2] as BaseSkill;
        m_Bullet = pas[3] as BulletEditorConfigItem;
        m_SelectorConfig = pas[4] as TargetSelectorConfig;
        if (m_SelectorConfig != null)
        {
            m_Selector = Factory.CreateTargetSelector(m_SelectorConfig.aOEType);
        }
        if (m_Speed <= 0)
        {
            m_Speed = owner.AttributeComp.Prop.GetRealProp(UnitPropType.MOV_SPEED);
        }
    }

    public override void UpdateX()
    {
        if (!IsAlive(m_Owner))
        {
            return;
        }
        Step(m_Dir, m_Speed * Time.deltaTime);
        if (m_Selector == null || m_Skill == null)
        {
            return;
        }
        List<Unit> targets = m_Selector.Select(m_SelectorConfig, m_Owner.AttributeComp.Prop, m_Skill.Config, m_Owner.Get2DPosition(), m_HitUnits);
        if (targets != null && targets.Count > 0)
        {
            m_HitUnits.AddRange(targets);
            m_Skill.ExcuteAttackCommands(targets, m_Bullet);
        }
    }

    public override bool CanTriggerThisSkill(BaseSkill skill)
    {
        return false;
    }

    public override Unit Move2Target()
    {
        return null;
    }

    public override void WhenSkillEnd(BaseSkill skill)
    {
        if (skill == m_Skill)
        {
            RecoverDefaultModel();
        }
    }

    public override void Destroy()
    {
        m_Skill = null;
        m_HitUnits.Clear();
        base.Destroy();
    }
}
