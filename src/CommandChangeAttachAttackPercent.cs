/*
 * Adds flat Parameter1 to ATTACH_ATTACK_VALUE and Parameter2 to ATTACH_ATTACK_PERCENT on the
 * trigger; ClearState subtracts the same amounts from the given unit's props. Calculate only
 * reports one of the two parameters.
 */
using System.Collections.Generic;
using UnityEngine;

public class CommandChangeAttachAttackPercent : BaseCommand {

	public CommandChangeAttachAttackPercent():base()
	{

		CalPropType = UnitPropType.ATTACH_ATTACK_VALUE;

	}
	public override object Calculate (int TargetId = 0, params object[] Params)
	{
		Unit target = UnitManager.GetInstance ().GetUnitByUID(TargetId);
		// Params[0] true returns Parameter2, otherwise Parameter1; a missing or non-bool Params[0]
		// throws.
		var isPercentage = (bool)Params [0];
		var value = 0f;
		if (isPercentage) {
			value = OPerationData.Parameter2;
		} else {
			value = OPerationData.Parameter1;
		}
		return value;
	}
	protected override void OnExcuteCMD(UnitPropData Trigger, List<Unit> Targets, params object[] Params)
	{
		base.OnExcuteCMD(Trigger, Targets, Params);
		// Zero parameters are skipped, and ClearState applies the same checks, so each add has a
		// matching subtraction on the same unit.
		if(OPerationData.Parameter1 != 0)
		{
			Trigger.ChangePropertyValue(UnitPropType.ATTACH_ATTACK_VALUE, OPerationData.Parameter1,0);
		}

		if(OPerationData.Parameter2 != 0)
		{
			Trigger.ChangePropertyValue(UnitPropType.ATTACH_ATTACK_PERCENT, OPerationData.Parameter2,0);
		}
	}

    public override void ClearState(Unit Target)
    {
        base.ClearState(Target);
        if (OPerationData.Parameter1 != 0)
        {
            Target.AttributeComp.Prop.ChangePropertyValue(UnitPropType.ATTACH_ATTACK_VALUE, -OPerationData.Parameter1,0);
        }

        if (OPerationData.Parameter2 != 0)
        {
            Target.AttributeComp.Prop.ChangePropertyValue(UnitPropType.ATTACH_ATTACK_PERCENT, -OPerationData.Parameter2,0);
        }
    }
}
