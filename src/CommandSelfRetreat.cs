/*
 * Pushes the trigger's owner opposite its facing with an external force, passing the first
 * operation parameter in the same argument slot that other commands use for 0.7.
 */
using System.Collections.Generic;
using UnityEngine;

public class CommandSelfRetreat : BaseCommand
{
    public CommandSelfRetreat()
    {

    }

    #region override

    protected override void OnExcuteCMD(UnitPropData Trigger, List<Unit> Targets, params object[] Params)
    {
        base.OnExcuteCMD(Trigger, Targets, Params);
        Trigger.Owner.SteeringComp.AddExternalForce(0, OPerationData.Parameter1, -Trigger.Owner.transform.forward, true);
    }

    #endregion
}
