/*
 * Applies damage and healing to a unit. BeHurted runs a fixed pipeline: skip dead or dying units,
 * interrupt a paused active skill, run passive triggers and buff hurt commands that may cancel the
 * damage, spend one-use ignore charges, show the number, lower HP through UnitAttributeComponent,
 * record statistics, refresh the life bar and handle death unless a buff grants death immunity.
 * BeCured shows the number, adds HP, records it and caps at max.
 */
using UnityEngine;

public class UnitHealthComponent : MonoBehaviour
{
    public bool m_IsPause = false;
    private Unit m_Self;

    public void Destroy()
    {
        m_Self = null;

        GameObject.Destroy(this);
    }
    
    /// <summary>
    /// 增加接口，暂停和回复受击模块
    /// </summary>
    public void Pause()
    {
        m_IsPause = true;
    }

    public void Resume()
    {
        m_IsPause = false;
    }

    // Use this for initialization
    void Awake()
    {
        m_Self = GetComponent<Unit>();
    }

    protected void Update()
    {
        if (m_IsPause)
        {
            return;
        }
    }

    public void BeHurted(int value, UnitPropData attackerData, BaseCommand.HurtType hurtType, SkillConfig config = null)
    {
        if (m_Self.StateComp.GetEdgeDeadOrDeadState())//用常量状态的形式判断，保证流程的正常
        {
            return;
        }

        // For HURT_SKILL, config must be non-null because its type is read. A skill hit on a
        // paused unit resumes it, turns ActiveSkill into YingZhi and moves the unit to the sub
        // layer.
        if (hurtType == BaseCommand.HurtType.HURT_SKILL && config.type == EnumLibrary.SkillType.SKILL_ACTIVE && m_Self.IsPause)
        {
            m_Self.Resume();
            if (m_Self.StateComp.CurState.State == UnitStateType.ActiveSkill)
            {
                m_Self.StateComp.ChangeState(UnitStateType.YingZhi);
            }

            if (m_Self.gameObject.layer != BattleCameraManager.SubLayer)
            {
                BattleCameraManager.GetInstance().Change2SubLayer(m_Self.transform);
            }
        }

        m_Self.SkillComp.CheckPassiveTriggerSkill(EnumLibrary.SkillTriggerType.WhenBeforeHurt);
        // Buffs may cut value to 0 or below, which ends the hit here before hurt-reaction triggers
        // run.
        m_Self.BuffComp.CheckBuffTriggerWhenHurt(ref value);

        if (value <= 0)
        {
            return;
        }

        m_Self.SkillComp.WhenBeHurt();
        //计算伤害减免
        bool isIgnore = false;
        // With charges left and a type matching the attacker's range, one charge is spent and no
        // damage is taken. For example, 2 charges with HURT_TYPE_LONG against a remote attacker
        // leave 1. A null attacker matches only HURT_TYPE_ALL.
        int ingnoreCount = (int)m_Self.AttributeComp.Prop.GetRealProp(UnitPropType.INGNORE_HURT_COUNT);
        if (ingnoreCount > 0)
        {
            EnumLibrary.IgnoreHurtType ignoreType = (EnumLibrary.IgnoreHurtType)(int)m_Self.AttributeComp.Prop.GetRealProp(UnitPropType.INGNORE_HURT_TYPE);
            switch (ignoreType)
            {
                case EnumLibrary.IgnoreHurtType.HURT_TYPE_ALL:
                    isIgnore = true;
                    break;
                case EnumLibrary.IgnoreHurtType.HURT_TYPE_LONG:
                    if (attackerData != null && attackerData.Config.isRemote)
                    {
                        isIgnore = true;
                    }
                    break;
                case EnumLibrary.IgnoreHurtType.HURT_TYPE_SHORT:
                    if (attackerData != null && !attackerData.Config.isRemote)
                    {
                        isIgnore = true;
                    }
                    break;
            }
        }
        if (isIgnore)
        {
            Debug.Log("忽略一次伤害！！！");
            m_Self.AttributeComp.Prop.ChangePropertyValue(UnitPropType.INGNORE_HURT_COUNT, -1);
            return;
        }

        m_Self.SkillComp.CheckPassiveTriggerSkill(EnumLibrary.SkillTriggerType.WhenAfterHurt);
        m_Self.SkillComp.CheckPassiveTriggerSkill(EnumLibrary.SkillTriggerType.WhenHpDown);

        // attackerData is dereferenced for these three types, so it must be non-null; bounce and
        // buff damage show as a reflect number at half height.
        switch (hurtType)
        {
            case BaseCommand.HurtType.HURT_BUFF:
            case BaseCommand.HurtType.HURT_BOUNCE:

                BattleUIManager.Instance.ShowReflect(value, m_Self.GetPosition(0,m_Self.GetHeight()*0.5f,0), attackerData.InitSide);
                break;

            case BaseCommand.HurtType.HURT_NORMAL:
                BattleUIManager.Instance.ShowDamage(value, m_Self.GetPosition(0, m_Self.GetHeight(), 0), attackerData.InitSide);
                break;

            case BaseCommand.HurtType.HURT_SKILL:
                m_Self.SkillComp.CheckPassiveTriggerSkill(EnumLibrary.SkillTriggerType.WhenSkillHurt);
                BattleUIManager.Instance.ShowDamage(value, m_Self.GetPosition(0, m_Self.GetHeight(), 0), attackerData.InitSide);
                break;

            default:
                break;
        }

        m_Self.AttributeComp.ChangeCurHp(-value);
        m_Self.StatistilcalComp.RecordDamage(value, attackerData, config);

        if (m_Self.LifeBar != null)
        {
            m_Self.LifeBar.Refresh();
        }
        
        if (m_Self.AttributeComp.Prop.GetRealProp(UnitPropType.CUR_HP) <= 0)
        {
            // HP is pinned to 0 before WhenHpToZero runs; with death immunity the unit stays at 0
            // without DeadCheck.
            m_Self.AttributeComp.SetCurHp(0);
            m_Self.SkillComp.CheckPassiveTriggerSkill(EnumLibrary.SkillTriggerType.WhenHpToZero);
            
            if (m_Self.BuffComp.IsImmunityDead())
            {
                return;
            }

            m_Self.DeadCheck(attackerData);
        }
    }

    public void BeCured(int value, UnitPropData curer, bool isBuff = false)
    {
        BattleUIManager.Instance.ShowCrue(value, m_Self.GetPosition(0, m_Self.GetHeight(), 0),isBuff);
        m_Self.AttributeComp.ChangeCurHp(value);
        m_Self.StatistilcalComp.RecordCure(value, curer);

        //修改bug:治疗溢出问题
        float hpMax = m_Self.AttributeComp.Prop.GetRealProp(UnitPropType.HP_MAX);
        // ChangeCurHp already refreshed the UI with the overflowed ratio; SetCurHp refreshes again
        // with the capped value. For example, 900 + 300 of 1000 becomes 1200, then 1000.
        if (m_Self.AttributeComp.Prop.GetRealProp(UnitPropType.CUR_HP) > hpMax)
        {
            m_Self.AttributeComp.SetCurHp(hpMax);
        }

        if (m_Self.LifeBar != null)
        {
            m_Self.LifeBar.Refresh();
        }
    }
}
