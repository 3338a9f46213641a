/*
 * Turns a buff's list of state ids into flags, then applies or reverts their effect on the owning
 * unit. The constructor only sets flags, and some states imply others. Init, called when the buff
 * starts, does what the flags require: it stops movement, changes state, switches side, swaps the
 * model, changes the AI mode, tints the unit and interrupts a skill being cast. Destroy reverts
 * most of these, and the properties let other systems read the flags.
 */
using System.Collections.Generic;
using UnityEngine;

using EnumLibrary;

/// <summary>
/// buff状态, 具有buff状态的对象状态发生一些变化
/// </summary>
public class BuffState
{
    private Buff m_Buff;

    //暴走
    private bool m_IsBaTi;

    //禁止移动
    private bool m_CanNotMove;

    //禁止所有技能
    private bool m_CanNotAllAttack;

    //禁止物理攻击
    private bool m_CanNotPhyAttack;

    //禁止魔法攻击
    private bool m_CanNotMagicAttack;

    //攻击友军
    private bool m_AttackFriend;

    //眩晕
    private bool m_IsDizziness;

    //消失
    private bool m_Undisplay;

    //吸血
    private bool m_Cure_Attach;

    //物理攻击附加属性
    private bool m_PhyAttackAttach;

    //物理受击附加属性
    private bool m_PhyHurtAttach;

    //魔法受击附加属性
    private bool m_MagicHurtAttach;

    //无敌
    private bool m_WuDi;

    //免疫物理伤害
    private bool m_ImmnuityPhyHurt;

    //免疫魔法伤害
    private bool m_ImmunityMagicHurt;

    //伤害平均分摊
    private bool m_HurtAvrage;

    //免疫限制行为，即驱散状态不可驱散
    private bool m_ImmunityRestrictiveBehavior;

    //免疫濒死状态
    private bool m_ImmunityDead;

    //变形
    private bool m_Hex;

    //恐惧
    private bool m_Fear;

    /// <summary>
    /// The buff is kept so that Init and Destroy can reach its owner and config. Ids matched by no
    /// case are ignored, and a repeated id just sets the same flag again.
    /// </summary>
    public BuffState(List<int> states, Buff buff)
    {
        m_Buff = buff;

        // Some states imply others: dizziness also blocks movement, undisplay blocks attacks and
        // movement, and hex blocks attacks. So a getter such as CanNotMove can be true without
        // STATE_CANNOT_MOVE in the list.
        for (int i = 0, icnt = states.Count; i < icnt; i++)
        {
            BuffStateType type = (BuffStateType)(states[i]);
            switch (type)
            {
                case BuffStateType.STATE_ATTACK_FRIEND:
                    m_AttackFriend = true;
                    break;
                case BuffStateType.STATE_BATI:
                    m_IsBaTi = true;
                    break;
                case BuffStateType.STATE_CANNOT_ALL_ATTACK:
                    m_CanNotAllAttack = true;
                    break;
                case BuffStateType.STATE_CANNOT_MOVE:
                    m_CanNotMove = true;
                    break;
                case BuffStateType.STATE_CANNOT_PHY_ATTACK:
                    m_CanNotPhyAttack = true;
                    break;
                case BuffStateType.STATE_CNANOT_MAGIC_ATTACK:
                    m_CanNotMagicAttack = true;
                    break;
                case BuffStateType.STATE_IMMUNITY_MAGIC_HURT:
                    m_ImmunityMagicHurt = true;
                    break;
                case BuffStateType.STATE_IMMUNITY_PHY_HURT:
                    m_ImmnuityPhyHurt = true;
                    break;
                case BuffStateType.STATE_WUDI:
                    m_WuDi = true;
                    break;
                case BuffStateType.STATE_DIZZINESS:
                    m_IsDizziness = true;
                    m_CanNotMove = true;
                    break;
                case BuffStateType.STATE_HURT_AVRAGE:
                    m_HurtAvrage = true;
                    break;
                case BuffStateType.STATE_UNDISPLAY:
                    m_Undisplay = true;
                    m_CanNotAllAttack = true;
                    m_CanNotMove = true;
                    break;
                case BuffStateType.STATE_IMMUNITY_RESTRICTIVE_BEHAVIOR:
                    m_ImmunityRestrictiveBehavior = true;
                    break;
                case BuffStateType.STATE_IMMUNITY_DEAD:
                    m_ImmunityDead = true;
                    break;
                case BuffStateType.STATE_HEX:
                    m_Hex = true;
                    m_CanNotAllAttack = true;
                    break;
                case BuffStateType.STATE_FEAR:
                    m_Fear = true;
                    break;
            }
        }
    }

    public bool IsDizziness
    {
        get { return m_IsDizziness; }
    }

    public bool IsBaTi
    {
        get { return m_IsBaTi; }
    }

    public bool CanNotMove
    {
        get { return m_CanNotMove; }
    }

    public bool CanNotAllAttack
    {
        get { return m_CanNotAllAttack; }
    }

    public bool CanNotPhyAttack
    {
        get { return m_CanNotPhyAttack; }
    }

    public bool CanNotMagicAttack
    {
        get { return m_CanNotMagicAttack; }
    }

    public bool AttackFriend
    {
        get { return m_AttackFriend; }
    }

    public bool Undisplay
    {
        get { return m_Undisplay; }
    }

    public bool Cure_Attach
    {
        get { return m_Cure_Attach; }
    }

    public bool PhyAttackAttach
    {
        get { return m_PhyAttackAttach; }
    }

    public bool PhyHurtAttach
    {
        get { return m_PhyHurtAttach; }
    }

    public bool MagicHurtAttach
    {
        get { return m_MagicHurtAttach; }
    }

    public bool WuDi
    {
        get { return m_WuDi; }
    }

    public bool ImmunityMagicHurt
    {
        get { return m_ImmunityMagicHurt; }
    }

    public bool ImmnuityPhyHurt
    {
        get { return m_ImmnuityPhyHurt; }
    }

    public bool HurtAvrage
    {
        get { return m_HurtAvrage; }
    }

    public bool ImmunityRestrictiveBehavior
    {
        get { return m_ImmunityRestrictiveBehavior; }
    }

    public bool ImmunityDead
    {
        get { return m_ImmunityDead; }
    }

    public bool Hex
    {
        get { return m_Hex; }
    }

    public bool Fear
    {
        get { return m_Fear; }
    }

	/// <summary>
	/// Steps run in a fixed order. The skill checks at the end use the combined flags, so an
	/// undisplay or hex buff interrupts any skill being cast.
	/// </summary>
	public void Init ()
    {
        if (m_IsDizziness)
        {
            m_Buff.Owner.SteeringComp.Stop();
            ChangeState(UnitStateType.Dizziness);
        }

        if (m_AttackFriend)
        {
            // The side is set to the opposite of InitSide, not of the current side, so stacking
            // two such buffs still leaves the unit on the same side.
            if (m_Buff.Owner.AttributeComp.Prop.InitSide == UnitSideType.Left)
            {
                m_Buff.Owner.AttributeComp.Prop.Side = UnitSideType.Right;
            }
            else
            {
                m_Buff.Owner.AttributeComp.Prop.Side = UnitSideType.Left;
            }
        }

        if (m_Undisplay)
        {
            m_Buff.Owner.SteeringComp.Stop();
            m_Buff.Owner.StateComp.NotBeTarget = true;
            ChangeState(UnitStateType.Idle);
        }

        if (m_IsBaTi)
        {
            // Only timed buffs get the flashing colour; a permanent one (durationTime -1) marks
            // the buff component instead. The test uses the config's durationTime, not the
            // level-scaled total.
            if (m_Buff.Config.durationTime != -1)
            {
                m_Buff.Owner.ShaderComp.PingPongColorGradient(
                                            Color.black, new Color(1f, 1f, 0f),
                                            new Color(0.63f, 0.63f, 0f), new Color(0.8f, 0, 0),
                                            0.3f, 999f);
            }
            else
            {
                m_Buff.Owner.BuffComp.IsUnderPerpetualBaTi = true;
            }
        }

        if (m_Hex)
        {
            m_Buff.Owner.BuffComp.IsUnderHex = true;
            // The replacement model is read from the config's ext entry named hex.
            m_Buff.Owner.ChangeModel(m_Buff.Config.ext["hex"]);
        }

        if (m_Fear)
        {
            m_Buff.Owner.AiComp.ChangeActionModel(EnumLibrary.ActionModel.FEAR_MODEL);
        }

        // The magic lock breaks only active and normal skills, and the physical lock breaks only
        // normal attacks. The full lock breaks any skill in progress.
        if (m_CanNotMagicAttack && m_Buff.Owner.CastingSkill != null)
        {
            if (m_Buff.Owner.CastingSkill.Config.type == EnumLibrary.SkillType.SKILL_ACTIVE ||
                m_Buff.Owner.CastingSkill.Config.type == EnumLibrary.SkillType.SKILL_NORMAL)
            {
                m_Buff.Owner.BreakSkill();
            }
        }

        if (m_CanNotPhyAttack && m_Buff.Owner.CastingSkill != null && m_Buff.Owner.CastingSkill.Config.type == SkillType.SKILL_NORMAL_ATTACK)
        {
            m_Buff.Owner.BreakSkill();
        }

        if (m_CanNotAllAttack && m_Buff.Owner.CastingSkill != null)
        {
            m_Buff.Owner.BreakSkill();
        }
	}

    private void ChangeState(UnitStateType state)
    {
        m_Buff.Owner.StateComp.ChangeState(state);
    }

    /// <summary>
    /// Movement, side and targetability are restored only for a unit whose state is not Dead.
    /// Colour, model and AI mode are reverted whatever the unit's state.
    /// </summary>
    public void Destroy()
    {
        //出现一种情况即：BUFF在执行移除的时候，unit对象已经死亡，但是这里没做判断，对已死亡的unit执行了移除buff所产生的状态，所以报错
        //判断对象是否已经死亡，对死亡对象不执行清除操作
        if (m_Buff.Owner.StateComp.CurState.State != UnitStateType.Dead)
        {
            if (m_IsDizziness)
            {
                m_Buff.Owner.SteeringComp.Continue();
                ChangeState(UnitStateType.Idle);
            }

            if (m_AttackFriend)
            {
                // The side returns to InitSide, even if something else changed it while the buff
                // was active.
                m_Buff.Owner.AttributeComp.Prop.Side = m_Buff.Owner.AttributeComp.Prop.InitSide;
            }

            if (m_Undisplay)
            {
                m_Buff.Owner.SteeringComp.Continue();
                m_Buff.Owner.StateComp.NotBeTarget = false;
            }
        }

        // This uses the same duration test as Init, so only the timed flashing tint is undone
        // here.
        if (m_IsBaTi && m_Buff.Config.durationTime != -1)
        {
            m_Buff.Owner.ShaderComp.RecoverDefaultColor();
        }

        if (m_Hex)
        {
            m_Buff.Owner.BuffComp.IsUnderHex = false;
            m_Buff.Owner.RecoverDefaultModel();
        }

        if (m_Fear)
        {
            // Fear always hands the AI back to ATTACK_NEAREST_MODEL rather than to a saved earlier
            // mode.
            m_Buff.Owner.AiComp.ChangeActionModel(ActionModel.ATTACK_NEAREST_MODEL);
        }
    }
}
