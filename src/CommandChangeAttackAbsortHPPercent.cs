/*
 * Adds Parameter1 to the flat and Parameter2 to the percent on-hurt healing properties of the
 * trigger, the two values CommandAttack reads to heal its owner after each attack. ClearState
 * removes them from the given unit.
 */
using System.Collections.Generic;
using EnumLibrary;
using UnityEngine;
public class CommandChangeAttackAbsortHPPercent : BaseCommand
{
	public CommandChangeAttackAbsortHPPercent():base()
	{
		CalPropType = UnitPropType.RECOVERY_HP_VALUE_ON_HURT;
    }
    protected override void OnExcuteCMD(UnitPropData Trigger, List<Unit> Targets, params object[] Params)
    {
        base.OnExcuteCMD(Trigger, Targets, Params);
        // Each part is applied and removed only when non-zero; a Parameter2 of 0.1 returns 10% of
        // damage dealt as HP.
        if (OPerationData.Parameter1 != 0)
        {
            Trigger.ChangePropertyValue(UnitPropType.RECOVERY_HP_VALUE_ON_HURT, OPerationData.Parameter1,0);
        }

        if (OPerationData.Parameter2 != 0)
        {
            Trigger.ChangePropertyValue(UnitPropType.RECOVERY_HP_PERCENT_ON_HURT, OPerationData.Parameter2,0);
        }
    }

    public override void ClearState(Unit Target)
    {
        base.ClearState(Target);
        if (OPerationData.Parameter1 != 0)
        {
            Target.AttributeComp.Prop.ChangePropertyValue(UnitPropType.RECOVERY_HP_VALUE_ON_HURT, -OPerationData.Parameter1,0);
        }

        if (OPerationData.Parameter2 != 0)
        {
            Target.AttributeComp.Prop.ChangePropertyValue(UnitPropType.RECOVERY_HP_PERCENT_ON_HURT, -OPerationData.Parameter2,0);
        }
    }
}
