/*
 * Clears the trigger's temporary ignore-hurt count, then sets that count and the ignored hurt type
 * from the operation data.
 */
using System.Collections.Generic;

using UnityEngine;

public class CommandIgnoreHurtCount : BaseCommand
{
    public CommandIgnoreHurtCount()
    {

    }

    #region 技能命令的逻辑处理重写BaseCommand的函数

    protected override void OnExcuteCMD(UnitPropData Trigger, List<Unit> Targets, params object[] Params)
    {
        base.OnExcuteCMD(Trigger, Targets, Params);

        Trigger.ClearTempProperty(UnitPropType.INGNORE_HURT_COUNT);
        // The cast truncates Parameter1, e.g. 2.9 gives a count of 2.
        Trigger.ChangePropertyValue(UnitPropType.INGNORE_HURT_COUNT, (int)OPerationData.Parameter1, 0);
        // Ext must hold a number; float.Parse throws on anything else.
        Trigger.ChangePropertyValue(UnitPropType.INGNORE_HURT_TYPE, float.Parse(OPerationData.Ext), 0);
    }
        
    #endregion
}
