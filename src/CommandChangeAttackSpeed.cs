/*
 * Changes the attack interval by Parameter1 + Parameter2 × base ATK_INTERVAL; ClearState removes
 * the amount recomputed from the base at clear time.
 */
using System.Collections.Generic;
using EnumLibrary;
using UnityEngine;

public class CommandChangeAttackSpeed : BaseCommand
{
    public CommandChangeAttackSpeed():base()
	{
		CalPropType = UnitPropType.ATK_INTERVAL;
    }
    protected override void OnExcuteCMD(UnitPropData Trigger, List<Unit> Targets, params object[] Params)
    {
        base.OnExcuteCMD(Trigger, Targets, Params);
        var atk_interval = Trigger.GetBaseProp(UnitPropType.ATK_INTERVAL);
        // A negative delta shortens the interval; base 1.0 with Parameter1 0 and Parameter2 -0.2
        // subtracts 0.2.
        Trigger.ChangePropertyValue(UnitPropType.ATK_INTERVAL, OPerationData.Parameter1 + atk_interval* OPerationData.Parameter2,0);
    }

    public override void ClearState(Unit Target)
    {
        base.ClearState(Target);
        var atk_interval = Target.AttributeComp.Prop.GetBaseProp(UnitPropType.ATK_INTERVAL);
        Target.AttributeComp.Prop.ChangePropertyValue(UnitPropType.ATK_INTERVAL, -(OPerationData.Parameter1 + atk_interval * OPerationData.Parameter2),0);
    }

	/// <summary>
	/// Calculate reports the same delta for the unit with TargetId without applying it.
	/// </summary>
	public override object Calculate(int TargetId = 0, params object[] Params)
	{
		float value = 0;
		Unit target = UnitManager.GetInstance ().GetUnitByUID(TargetId);
		float atk_interval = target.AttributeComp.Prop.GetBaseProp (UnitPropType.ATK_INTERVAL);
		value = atk_interval * OPerationData.Parameter2 + OPerationData.Parameter1;
		return value;
	}
}
