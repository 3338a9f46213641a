/*
 * After the base step, adds Parameter1 to CAREER_FIGHTER_HURT_ATTACH and Parameter2 to its _PER
 * counterpart on the trigger; both calls run even when a parameter is zero.
 */
using System.Collections.Generic;
using UnityEngine;

public class CommandChangeCareerFighterHurtAttach : BaseCommand {
	public CommandChangeCareerFighterHurtAttach():base()
	{
		CalPropType = UnitPropType.CAREER_FIGHTER_HURT_ATTACH;
	}
	protected override void OnExcuteCMD(UnitPropData Trigger, List<Unit> Targets, params object[] Params)
	{
		base.OnExcuteCMD(Trigger, Targets, Params);
		Trigger.ChangePropertyValue (UnitPropType.CAREER_FIGHTER_HURT_ATTACH, OPerationData.Parameter1, 0);
		Trigger.ChangePropertyValue (UnitPropType.CAREER_FIGHTER_HURT_ATTACH_PER, OPerationData.Parameter2, 0);
	}
}
