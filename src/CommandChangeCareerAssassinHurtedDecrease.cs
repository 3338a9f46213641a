/*
 * After the base step, adds Parameter1 to CARRER_ASSASSIN_HURTED_DECREASE and Parameter2 to its
 * _PER counterpart on the trigger; neither call is skipped for zero values.
 */
using System.Collections.Generic;
using UnityEngine;

public class CommandChangeCareerAssassinHurtedDecrease : BaseCommand {
	public CommandChangeCareerAssassinHurtedDecrease():base()
	{
		CalPropType = UnitPropType.CARRER_ASSASSIN_HURTED_DECREASE;
	}
	protected override void OnExcuteCMD(UnitPropData Trigger, List<Unit> Targets, params object[] Params)
	{
		base.OnExcuteCMD(Trigger, Targets, Params);
		Trigger.ChangePropertyValue (UnitPropType.CARRER_ASSASSIN_HURTED_DECREASE, OPerationData.Parameter1, 0);
		Trigger.ChangePropertyValue (UnitPropType.CARRER_ASSASSIN_HURTED_DECREASE_PER, OPerationData.Parameter2, 0);
	}
}
