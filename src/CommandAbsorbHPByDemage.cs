/*
 * A command whose execution override is empty and skips the base implementation.
 */
using System.Collections.Generic;

using UnityEngine;
using EnumLibrary;

public class CommandAbsorbHPByDemage : BaseCommand
{
	public CommandAbsorbHPByDemage()
	{
	}

	protected override void OnExcuteCMD(UnitPropData Trigger, List<Unit> Targets, params object[] Params)
	{
	}
}
