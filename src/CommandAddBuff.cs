/*
 * Gives each non-null target the buff whose id is Parameter1, crediting the trigger's Uid and
 * passing the command level and LastTime parsed as a float.
 */
using System.Collections.Generic;

using UnityEngine;
using EnumLibrary;

public class CommandAddBuff : BaseCommand
{
	public CommandAddBuff()
	{
	}

	protected override void OnExcuteCMD(UnitPropData Trigger, List<Unit> Targets, params object[] Params)
	{
		base.OnExcuteCMD(Trigger, Targets, Params);
		foreach (Unit unit in Targets)
		{
			if (unit != null)
				unit.BuffComp.Add((int)OPerationData.Parameter1, Trigger.Uid, CommandLevel, float.Parse(OPerationData.LastTime));
		}
	}
}
