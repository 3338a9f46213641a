/*
 * Pushes the trigger's owner forward with an external force of 0.7, but only when no target is
 * BaTi, either through a buff or through its current state.
 */
using System.Collections.Generic;

using UnityEngine;

public class CommandGenJin : BaseCommand
{
    public CommandGenJin()
    {

    }

    protected override void OnExcuteCMD(UnitPropData Trigger, List<Unit> Targets, params object[] Params)
    {
        base.OnExcuteCMD(Trigger, Targets, Params);
        // Starts true, so an empty target list still gets the push.
        bool canExcute = true;
        foreach(Unit tar in Targets)
        {
            if ((tar.BuffComp.IsBaTi()) ||
               (tar.StateComp.CurState.IsBaTi))
            {
                // A single BaTi target cancels the push for all targets, so the scan can stop
                // here.
                canExcute = false;
                break;
            }
                
        }
        if(canExcute)
        {
            Trigger.Owner.SteeringComp.AddExternalForce(0, 0.7f, Trigger.Owner.transform.forward, true);
        }
        
    }
}
