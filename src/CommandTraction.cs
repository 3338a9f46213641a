/*
 * Puts each non-null target into the YingZhi state and moves it to a random spot around the
 * trigger's owner. Each axis offset is drawn between the two operation parameters and randomly
 * negated, so targets land in a square ring around the owner at height 0.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class CommandTraction : BaseCommand
{
    public CommandTraction()
    {

    }

    #region override

    protected override void OnExcuteCMD(UnitPropData Trigger, List<Unit> Targets, params object[] Params)
    {
        if (Trigger.Owner != null && Targets != null &&Targets.Count>0)
        {
            Vector3 ownerPos = Trigger.Owner.GetPosition();
            Vector3 targetPos;

            int len = Targets.Count;
            Unit target;
            float offsetX = 0;
            float offsetZ = 0;
            for (int i = 0; i < len;++i )
            {
                target = Targets[i];
                if (target != null)
                {
                    target.StateComp.ChangeState(UnitStateType.YingZhi);
                    // E.g. parameters 1 and 2 give a magnitude from 1 to 2 on this axis.
                    offsetX = UnityEngine.Random.Range(OPerationData.Parameter1, OPerationData.Parameter2);
                    // A draw above zero keeps the sign and anything else flips it, giving each
                    // side roughly even odds.
                    offsetX = UnityEngine.Random.Range(-1.0f, 1.0f) > 0 ? offsetX : -offsetX;
                    offsetZ = UnityEngine.Random.Range(OPerationData.Parameter1, OPerationData.Parameter2);
                    offsetZ = UnityEngine.Random.Range(-1.0f, 1.0f) > 0 ? offsetZ : -offsetZ;
                    // y is set to 0, not to the owner's height.
                    targetPos = new Vector3(ownerPos.x + offsetX, 0, ownerPos.z + offsetZ);
                    target.SteeringComp.SetPosition(targetPos);
                }
            }
        }
    }

    #endregion
}
