/*
 * Runs the base execution, then makes the trigger's owner enter a new attack round through its
 * skill component.
 */
using System.Collections.Generic;

using UnityEngine;

public class CommandResetAttackInterval : BaseCommand
{
    public CommandResetAttackInterval()
    {

    }
     #region override

    protected override void OnExcuteCMD(UnitPropData Trigger, List<Unit> Targets, params object[] Params)
    {
        base.OnExcuteCMD(Trigger, Targets, Params);
        Trigger.Owner.SkillComp.EnterAttackRound();
    }
    #endregion
}
