/*
 * Attack variant that forwards unchanged to CommandAttack, adding no behaviour of its own.
 */
using System.Collections.Generic;
using UnityEngine;

public class CommandAttackByPropertyUp : CommandAttack {
	public CommandAttackByPropertyUp():base()
	{
	}

	protected override void OnExcuteCMD(UnitPropData Trigger, List<Unit> Targets, params object[] Params)
	{
		base.OnExcuteCMD(Trigger, Targets, Params);
	}
}
