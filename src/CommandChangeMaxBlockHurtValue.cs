/*
 * Adjusts BLOCK_MAX_DAMAGE as Parameter1 plus Parameter2 times the base value, both when computing
 * a result and when applying it to the Trigger's data.
 */
using UnityEngine;
using System.Collections.Generic;

public class CommandChangeMaxBlockHurtValue : BaseCommand
{
    public CommandChangeMaxBlockHurtValue()
    {
        CalPropType = UnitPropType.BLOCK_MAX_DAMAGE;
    }
    public override object Calculate(int TargetId = 0, params object[] Params)
    {
        float ret = 0f;

        Unit target = UnitManager.GetInstance().GetUnitByUID(TargetId);

        // The int cast drops any fraction, so a base of 99.9 counts as 99, while OnExcuteCMD uses
        // the float base as read.
        int val = (int)target.AttributeComp.Prop.GetBaseProp(UnitPropType.BLOCK_MAX_DAMAGE);

        ret = val * OPerationData.Parameter2 + OPerationData.Parameter1;

        return ret;
    }
    protected override void OnExcuteCMD(UnitPropData Trigger, List<Unit> Targets, params object[] Params)
    {
        base.OnExcuteCMD(Trigger, Targets, Params);

        // For example, a base of 1000 with Parameter2 0.1 and Parameter1 50 adds 150.
        float classVal = Trigger.GetBaseProp(UnitPropType.BLOCK_MAX_DAMAGE);

        Trigger.ChangePropertyValue(UnitPropType.BLOCK_MAX_DAMAGE , OPerationData.Parameter1 + OPerationData.Parameter2 * classVal);
    }
}
