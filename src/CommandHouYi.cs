/*
 * Schedules a delayed push on each target that is not BaTi. After 0.23 seconds, such a target
 * receives an external force of 0.7 along the flat direction pointing away from the trigger's
 * owner.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

public class CommandHouYi : BaseCommand
{
    public CommandHouYi()
    {

    }

    #region 技能命令的逻辑处理重写BaseCommand的函数

    protected override void OnExcuteCMD(UnitPropData Trigger, List<Unit> Targets, params object[] Params)
    {
        base.OnExcuteCMD(Trigger, Targets, Params);
        for(int i= 0, iMax= Targets.Count; i<iMax; ++i)
        {
            if((!Targets[i].BuffComp.IsBaTi())&&
               (!Targets[i].StateComp.CurState.IsBaTi))
            {
                // The direction is fixed when the timer is scheduled, so movement during the delay
                // does not change it.
                Vector3 dir = Targets[i].GetPosition() - Trigger.Owner.GetPosition();
                dir.Normalize();
                dir.y = 0;
                // Copied into a local so each callback captures its own unit rather than the loop
                // index.
                Unit target = Targets[i];
                NormlTimerEvent eve = new NormlTimerEvent();
                eve.CallbackEvent = () =>
                {
                    target.SteeringComp.AddExternalForce(0, 0.7f, dir,true);
                };
                BattleApp.Instance.TimerMgr.AddTimer(0.23f, eve, TimerType.Once); 
            }
        
        }
        
    }
        
    #endregion
}
