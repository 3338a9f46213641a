/*
 * Sets the SkillProp base property of one or more skill configs to the first operation parameter.
 * When the related list is exactly "0", the config passed in Params[0] is changed. Otherwise each
 * '#'-separated id is looked up on the trigger's owner and that skill's config is changed.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class CommandSkillGrow : BaseCommand
{
    public CommandSkillGrow()
    {
    }

    #region 技能命令的逻辑处理重写BaseCommand的函数

    protected override void OnExcuteCMD(UnitPropData Trigger, List<Unit> Targets, params object[] Params)
    {
        base.OnExcuteCMD(Trigger, Targets, Params);
        SkillConfig skillConfig = (SkillConfig)Params[0];
        int skillLevel = skillConfig.SkillLevel;
        float perValue = OPerationData.Parameter1;
        string[] relateSkill = OPerationData.RalateSkillList.Split('#');//关联技能
        if (OPerationData.RalateSkillList.Equals("0"))//ondefence内的命令,关联对象一般添加为0
        {
            skillConfig.SetBaseProperty(SkillProp, perValue);
        }
        else
        {
            foreach (string relate in relateSkill)
            {
                // Each entry must parse as an int; e.g. "1001#1002" updates two skills.
                int skillId = int.Parse(relate);
                BaseSkill relateSkillConfig = Trigger.Owner.SkillComp.GetSkillById(skillId);
                relateSkillConfig.Config.SetBaseProperty(SkillProp, perValue);
            }
        }

    }
        
    #endregion
}
