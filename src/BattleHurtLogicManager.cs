/*
 * MonoBehaviour singleton that computes damage and healing modifiers from buffs. Each rule picks
 * buffs by a State flag, fetches the buff's OP commands from CommandLibrary, and calls Calculate
 * in turn. Each result feeds the next call, so the order of buffs and commands shapes the final
 * value.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 战斗中的伤害与治疗数值计算
/// </summary>
public class BattleHurtLogicManager : MonoBehaviour
{
    public static BattleHurtLogicManager Instance;

    // Use this for initialization
    void Start()
    {
        // Instance is set in Start, so it is null for callers that run before this component
        // starts.
        Instance = this;
    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// 检测状态是否能免疫伤害
    /// </summary>
    public bool CheckHurtIngnore(List<Buff> BuffList,BaseCommand.HurtType HurtType)
    {
        // One matching buff is enough. WuDi blocks every type, the physical flag blocks only
        // NORMAL, and the magic flag blocks SKILL and BUFF. BOUNCE and NONE are blocked only by
        // WuDi.
        foreach (Buff B in BuffList)
        {
            if (B.State.WuDi
                || (HurtType == BaseCommand.HurtType.HURT_NORMAL && B.State.ImmnuityPhyHurt)
                || ((HurtType == BaseCommand.HurtType.HURT_SKILL || HurtType == BaseCommand.HurtType.HURT_BUFF) && B.State.ImmunityMagicHurt))
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// 根据技能等级提升的属性
    /// </summary>
    public float GetSkillPropertyValueBySkillLevel(SkillInfoItem SkillInfo, int SkillLevel, int BaseValue)
    {
        // Returns BaseValue converted to float.
        float t_HurtValue = BaseValue;

        return t_HurtValue;
    }

    /// <summary>
    /// 获取加成后的最终伤害
    /// </summary>
    public float GetTotalHurtValue(Unit Attacker, float Hurt)
    {
        float t_Hurt = Hurt;

        List<Buff> buffs = Attacker.BuffComp.Buffs;
        foreach (Buff buff in buffs)
        {
            if (buff.State.PhyAttackAttach)
            {
                List<BaseCommand> t_Commands = CommandLibrary.GetIntance().GetCommand(buff.Config.OPId);
                foreach (BaseCommand command in t_Commands)
                {
                    // The attacker's UID and the running total are passed, and the result must
                    // unbox to float.
                    t_Hurt = (float)command.Calculate(Attacker.UID, t_Hurt);
                }
            }
        }

        return t_Hurt;

    }

    /// <summary>
    /// 减免后的伤害
    /// </summary>
    public float GetHurtReduceValue(Unit Hurter, float HurtValue)
    {
        float t_Hurt = HurtValue;
        List<Buff> t_Buffs = Hurter.BuffComp.Buffs;
        foreach (Buff buff in t_Buffs)
        {
            // Reduction commands are chosen by the same ImmnuityPhyHurt flag that CheckHurtIngnore
            // treats as physical immunity.
            if (buff.State.ImmnuityPhyHurt)
            {
                List<BaseCommand> t_Commands = CommandLibrary.GetIntance().GetCommand(buff.Config.OPId);
                foreach (BaseCommand command in t_Commands)
                {
                    t_Hurt = (float)command.Calculate(Hurter.UID, t_Hurt);
                }
            }
        }

        // The floor is 1. Example: a reduced value of 0.4 returns 1.
        return t_Hurt > 1 ? t_Hurt : 1;
    }

    /// <summary>
    /// 获取加成后最终的治疗量
    /// </summary>
    public float GetCureTotalCureValue(Unit Trigger, Unit Targeter, float CureValue)
    {
        float t_CureValue = CureValue;
        List<Buff> t_TriggerBuffs = Trigger.BuffComp.Buffs,t_TargeterBuffs = Targeter.BuffComp.Buffs;
        // The healer's buffs apply first, then the target's, each starting from the previous
        // result.
        foreach(Buff buff in t_TriggerBuffs)
        {
            if(buff.State.Cure_Attach)
            {
                List<BaseCommand> t_Commands = CommandLibrary.GetIntance().GetCommand(buff.Config.OPId);
                foreach (BaseCommand command in t_Commands)
                {
                    t_CureValue = (float)command.Calculate(Trigger.UID, t_CureValue);
                }
            }
        }

        foreach(Buff buff in t_TargeterBuffs)
        {
            if(buff.State.Cure_Attach)
            {
                List<BaseCommand> t_Commands = CommandLibrary.GetIntance().GetCommand(buff.Config.OPId);
                foreach(BaseCommand command in t_Commands)
                {
                    t_CureValue = (float)command.Calculate(Targeter.UID, t_CureValue);
                }
            }
        }

        // Negative results clamp to 0. Positive values are returned as they are.
        return t_CureValue < 0 ? 0 : t_CureValue;

    }


    

	void OnDestroy () 
    {
        Instance = null;
	}
}
