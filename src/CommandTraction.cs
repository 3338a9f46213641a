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
            Vector3 owerPos = Trigger.Owner.GetPosition();
            Vector3 targetPos;

            int len = Targets.Count;
            Unit target;
            float tempX = 0;
            float tempZ = 0;
            for (int i = 0; i < len;++i )
            {
                target = Targets[i];
                if (target != null)
                {
                    target.StateComp.ChangeState(UnitStateType.YingZhi);
                    tempX = UnityEngine.Random.Range(OPerationData.Parameter1, OPerationData.Parameter2);
                    tempX = UnityEngine.Random.Range(-1.0f, 1.0f) > 0 ? tempX : -tempX;
                    tempZ = UnityEngine.Random.Range(OPerationData.Parameter1, OPerationData.Parameter2);
                    tempZ = UnityEngine.Random.Range(-1.0f, 1.0f) > 0 ? tempZ : -tempZ;
                    targetPos = new Vector3(owerPos.x + tempX, 0, owerPos.z + tempZ);
                    target.SteeringComp.SetPosition(targetPos);
                }
            }
        }
    }

    #endregion
}
