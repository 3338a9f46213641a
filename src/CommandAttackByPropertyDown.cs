/*
 * Attack variant that forwards unchanged to CommandAttack's execution, so damage, blocking and
 * healing are identical.
 */
using System.Collections.Generic;
using UnityEngine;

public class CommandAttackByPropertyDown : CommandAttack {
	public CommandAttackByPropertyDown():base()
	{
	}

	protected override void OnExcuteCMD(UnitPropData Trigger, List<Unit> Targets, params object[] Params)
	{
		base.OnExcuteCMD(Trigger, Targets, Params);
	}
}
