/*
 * Tests each target against a condition taken from Ext and the parameters, and runs the child
 * commands on each target that passes, with that target as both Trigger and sole target. Child
 * commands come either from a list passed in Params[1] or from OPid, in both cases filtered to
 * EXCUTE_CONDITION_REAL_TRIGGER. Every passing target is appended to the candidates list from
 * Params[0], so the caller can see which units matched. Ext selects one of three modes: a random
 * roll, a state check, or a property threshold.
 */
using System.Collections.Generic;
using EnumLibrary;
using UnityEngine;

/// <summary>
/// 条件触发的子命令发动命令
/// </summary>
public class CommandConditionTrigger : BaseCommand {


    /// <summary>
    /// 构造函数
    /// </summary>
    public CommandConditionTrigger() { }

    /// <summary>
    /// 执行
    /// </summary>
    /// <param name="Trigger"></param>
    /// <param name="Targets"></param>
    /// <param name="Params"></param>
    protected override void OnExcuteCMD(UnitPropData Trigger, List<Unit> Targets, params object[] Params)
    {
        base.OnExcuteCMD(Trigger, Targets, Params);

        // The base execution step has already run before this early return on a null or empty
        // target list.
        if (Targets == null || Targets.Count <= 0)
            return;
        List<Unit> l_candidates;    // 满足条件的候选人

        if (Params.Length > 0 )
        {
            // The caller's list is filled in place, so it must be a List<Unit> when supplied.
            l_candidates = Params[0] as List<Unit>;
        }
        else
        {
            l_candidates = new List<Unit>();
        }

        List<BaseCommand> l_commands;   // 触发的子命令集合

        if (Params.Length > 1)
        {
            l_commands = CommandLibrary.GetIntance().GetCommandByExcuteTime(Params[1] as List<BaseCommand>, EnumLibrary.CommandExcuteTime.EXCUTE_CONDITION_REAL_TRIGGER);
        }
        else
        {
            // 根据Pid构造子命令集
            l_commands = CommandLibrary.GetIntance().GetCommandByExcuteTime(OPid, EnumLibrary.CommandExcuteTime.EXCUTE_CONDITION_REAL_TRIGGER);
        }


        // Each child command gets this command's RoleCard and refreshes its child levels before it
        // is executed.
        foreach (BaseCommand command in l_commands)
        {
            command.RoleCard = RoleCard;
            command.UpdateChildCommandLevel();
        }

        // State mode needs at least two '#'-separated ints with the first equal to CUR_HP's value;
        // the second is read as a BuffStateType.
        List<int> hpTypeList = SwitchUtil.Split2Int(OPerationData.Ext, '#');

        bool isHpType = false;
        if (hpTypeList.Count > 1 && hpTypeList[0] == (int)UnitPropType.CUR_HP)
        {
            isHpType = true;
        }

        List<Unit> l_current; // 符合条件的臨時單位列表

        // A single roll decides for every target at once: with Parameter1 0.3, about three calls
        // in ten run the commands on all targets, and the rest run them on none.
        if (OPerationData.Ext.Equals("0"))  // 随机触发
        {
            float trigRate = OPerationData.Parameter1;
            if (Random.Range(0.0f, 1.0f) <= trigRate)
            {
                foreach (Unit tar in Targets)
                {
                    l_current = new List<Unit>();
                    l_current.Add(tar);
                    foreach (BaseCommand command in l_commands)
                    {
                        command.ExcuteCMD(tar.AttributeComp.Prop, l_current);
                    }
                    l_candidates.Add(tar);
                }
            }
        }
        else if (isHpType)
        {
            // State types not listed in the switch leave isPassChoose false, so the target is
            // skipped.
            BuffStateType buffStateType = (BuffStateType)hpTypeList[1];
            foreach (Unit tar in Targets)
            {
             
                bool isPassChoose = false;
                switch (buffStateType)
                {
                    // This case passes any target whose state is not Block, including idle or
                    // airborne ones.
                    case BuffStateType.STATE_NO_BLOCK:
                    {
                        if (tar.StateComp.m_State != UnitStateType.Block)
                        {
                            isPassChoose = true;
                        }
                        break;
                    }
                    case BuffStateType.STATE_FUKONG:
                    {
                        if (tar.StateComp.m_State == UnitStateType.FuKong ||
                            tar.StateComp.m_State == UnitStateType.FuKongBeHit)
                        {
                            isPassChoose = true;
                        }
                        break;
                    }
                    case BuffStateType.STATE_FALL:
                    {
                        if (tar.StateComp.m_State == UnitStateType.Fall)
                        {
                            isPassChoose = true;
                        }
                        break;
                    }
                    case BuffStateType.STATE_BLOCK:
                    {
                        if (tar.StateComp.m_State == UnitStateType.Block)
                        {
                            isPassChoose = true;
                        }
                        break;
                    }
                }

                if (isPassChoose)
                {
                    foreach (BaseCommand command in l_commands)
                    {
                        l_current = new List<Unit>();
                        l_current.Add(tar);
                        command.ExcuteCMD(tar.AttributeComp.Prop, l_current);
                    }

                    l_candidates.Add(tar);
                }
            }
        }
        else
        {
            // Ext must be a plain integer here; a '#'-separated value whose first part is not
            // CUR_HP reaches int.Parse and throws.
            int ext = int.Parse(OPerationData.Ext);
            UnitPropType propType = (UnitPropType)ext;
            
            float propValue = 0.0f;
            float paramVal = OPerationData.Parameter1;

            float hpPercent = OPerationData.Parameter2;

            foreach (Unit tar in Targets)
            {
                propValue = tar.AttributeComp.Prop.GetRealProp(propType);
                
                // A nonzero Parameter1 selects absolute threshold mode, and Parameter2 is then
                // ignored.
                if (OPerationData.Parameter1 != 0)
                {
                    // The sign picks the direction: Parameter1 500 passes values of 500 or more,
                    // and -500 passes values of 500 or less.
                    if ((paramVal >= 0 && propValue >= paramVal) || (paramVal <= 0 && propValue <= -paramVal))
                    {
                        foreach (BaseCommand command in l_commands)
                        {
                            l_current = new List<Unit>();
                            l_current.Add(tar);
                            command.ExcuteCMD(tar.AttributeComp.Prop, l_current);
                        }
                        l_candidates.Add(tar);
                    }                    
                }
                else if(OPerationData.Parameter2 != 0)
                {
                    float curVal = 0;
                    float totalVal = 0;
                    float curPercent = 0;
                    if (propType == UnitPropType.CUR_HP)
                    {
                        totalVal = tar.AttributeComp.Prop.GetRealProp(UnitPropType.HP_MAX);
                        curVal = tar.AttributeComp.Prop.GetRealProp(UnitPropType.CUR_HP);
                        curPercent = curVal / totalVal;

                        // For example, 400 of 1000 HP gives 0.4, which passes with Parameter2 0.3
                        // and fails with Parameter2 -0.3, since that asks for 0.3 or less.
                        if ((hpPercent >= 0 && curPercent >= hpPercent) || (hpPercent <= 0 && curPercent <= -hpPercent))
                        {
                            foreach (BaseCommand command in l_commands)
                            {
                                l_current = new List<Unit>();
                                l_current.Add(tar);
                                command.ExcuteCMD(tar.AttributeComp.Prop, l_current);
                            }
                            l_candidates.Add(tar);
                        }
                    }
                }
            }
        }
    }

}
