/*
 * Adjusts HP_MAX as Parameter1 plus Parameter2 times the base value. Calculate truncates the base
 * to int first, while execution uses the float base.
 */
using UnityEngine;
using System.Collections.Generic;

public class CommandChangeMaxHp : BaseCommand
{

    public CommandChangeMaxHp()
    {
        CalPropType = UnitPropType.HP_MAX;
    }
    public override object Calculate(int TargetId = 0, params object[] Params)
    {
        float ret = 0f;

        Unit target = UnitManager.GetInstance().GetUnitByUID(TargetId);

        int hp = (int)target.AttributeComp.Prop.GetBaseProp(UnitPropType.HP_MAX);

        ret = hp * OPerationData.Parameter2 + OPerationData.Parameter1;

        return ret;
    }
    protected override void OnExcuteCMD(UnitPropData Trigger, List<Unit> Targets, params object[] Params)
    {
        base.OnExcuteCMD(Trigger, Targets, Params);
        // The base is read before the change, so a base of 1000 with Parameter2 0.2 and Parameter1
        // 0 adds exactly 200.
        float curVal = Trigger.GetBaseProp(UnitPropType.HP_MAX);

        Trigger.ChangePropertyValue(UnitPropType.HP_MAX , OPerationData.Parameter1 + OPerationData.Parameter2 * curVal );
    }
}
