/*
 * Writes three base properties on the trigger: the restrained career parsed from Ext, a flat extra
 * hurt from the first parameter and a percent extra hurt from the second.
 */
using System.Collections.Generic;
using UnityEngine;

public class CommandSpecialHurtForCareer : BaseCommand
{
    public CommandSpecialHurtForCareer()
    {
    }

    #region 技能命令的逻辑处理重写BaseCommand的函数

    protected override void OnExcuteCMD(UnitPropData Trigger, List<Unit> Targets, params object[] Params)
    {
        base.OnExcuteCMD(Trigger, Targets, Params);
        SkillConfig skillConfig = (SkillConfig)Params[0];
        int skillLevel = skillConfig.SkillLevel;
        float value = OPerationData.Parameter1;
        float valuePercent = OPerationData.Parameter2;
        UnitPropType propType=UnitPropType.RESTRAIN_CAREER;
        // Ext must parse as a float, or this throws before any of the three properties is set.
        Trigger.SetBaseProp(propType, float.Parse(OPerationData.Ext));
        Trigger.SetBaseProp(UnitPropType.RESTRAIN_EXTRA_HURT, value);
        Trigger.SetBaseProp(UnitPropType.RESTRAIN_EXTRA_HURT_PERCENT, valuePercent);
    }
        
    #endregion
}
