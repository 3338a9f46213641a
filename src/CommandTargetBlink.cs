/*
 * Moves the trigger's owner beside the first target. It plays a blink effect at the target, then
 * places the owner on the near side, one combined radius away, facing the target.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class CommandTargetBlink : BaseCommand
{
    public CommandTargetBlink()
    {

    }

    #region override

    protected override void OnExcuteCMD(UnitPropData Trigger, List<Unit> Targets, params object[] Params)
    {
        if (Targets.Count > 0 && Targets[0] != null)
        {
            Unit target = Targets[0];

            EffectManager.GetInstance().ShowGeneralEffect(EffectManager.EFFECT_BLINK, target.GetPosition(), Vector3.zero);

            Vector3 dir = target.GetPosition() - Trigger.Owner.GetPosition();
            dir.Normalize();
            // E.g. radii 0.5 and 1 place the owner 1.5 units from the target along the line back
            // toward the owner.
            Vector3 distance = dir * (Trigger.Owner.GetRadius() + target.GetRadius());
            Vector3 pos = target.GetPosition() - distance;
            // The owner turns to face the target before it is moved.
            Trigger.Owner.SteeringComp.FaceTo(target);
            Trigger.Owner.SteeringComp.SetPosition(pos);
        }
    }

    #endregion
}
