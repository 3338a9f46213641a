/*
 * For each target that currently has an active skill, passes Parameter2 to that skill's
 * ChangeCdByPercent. Parameter1 is never read and no CalPropType is set.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 改变当前技能的CD
/// </summary>
public class CommandChangeCurSkillCD : BaseCommand
{

    public CommandChangeCurSkillCD()
    {


    }


    protected override void OnExcuteCMD(UnitPropData Trigger, List<Unit> Targets, params object[] Params)
    {
        base.OnExcuteCMD(Trigger, Targets, Params);

        foreach (Unit target in Targets)
        {
            if (target.SkillComp.GetActiveSkill() != null)
            {
                target.SkillComp.GetActiveSkill().ChangeCdByPercent(OPerationData.Parameter2);
            }
        }
    }
}
