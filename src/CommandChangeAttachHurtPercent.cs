/*
 * Adds flat Parameter1 to ATTACH_HURT_VALUE and Parameter2 to ATTACH_HURT_PERCENT on the trigger,
 * skipping zeros; ClearState takes the same amounts back off the given unit.
 */
using System.Collections.Generic;
using UnityEngine;

public class CommandChangeAttachHurtPercent : BaseCommand {
	public CommandChangeAttachHurtPercent():base()
	{
		CalPropType = UnitPropType.ATTACH_HURT_VALUE;
    }

    protected override void OnExcuteCMD(UnitPropData Trigger, List<Unit> Targets, params object[] Params)
    {
        base.OnExcuteCMD(Trigger, Targets, Params);
        if (OPerationData.Parameter1 != 0)
        {
            Trigger.ChangePropertyValue(UnitPropType.ATTACH_HURT_VALUE, OPerationData.Parameter1,0);
        }

        if (OPerationData.Parameter2 != 0)
        {
            Trigger.ChangePropertyValue(UnitPropType.ATTACH_HURT_PERCENT, OPerationData.Parameter2,0);
        }
    }

    public override void ClearState(Unit Target)
    {
        // A unit without attribute data returns before base.ClearState, so neither the base
        // cleanup nor the subtraction runs.
        if (Target == null || Target.AttributeComp == null || Target.AttributeComp.Prop == null)
            return;
        base.ClearState(Target);
        if(OPerationData.Parameter1 != 0)
        {
            Target.AttributeComp.Prop.ChangePropertyValue(UnitPropType.ATTACH_HURT_VALUE, -OPerationData.Parameter1,0);
        }

        if(OPerationData.Parameter2 != 0)
        {
            Target.AttributeComp.Prop.ChangePropertyValue(UnitPropType.ATTACH_HURT_PERCENT, -OPerationData.Parameter2,0);
        }
    }
}
