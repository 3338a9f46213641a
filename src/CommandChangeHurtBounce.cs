/*
 * Handles hurt bounce values, and the two parameters play different roles in each path. Calculate
 * picks Parameter2 for a critical hit and Parameter1 otherwise. Execution writes Parameter1 into
 * HURT_BOUNCE_VALUE and Parameter2 into HURT_BOUNCE_PERCENT.
 */
using System.Collections.Generic;
using UnityEngine;

/****************
 * 设置受击反弹百分比
 * ************/
public class CommandChangeHurtBounce : BaseCommand
{

    public CommandChangeHurtBounce()
    {
        CalPropType = UnitPropType.HURT_BOUNCE_VALUE;
    }

    public override object Calculate(int TargetId = 0, params object[] Params)
    {
        // Params[0] must be a boxed bool; a call with no arguments, or with a first argument of
        // another type, throws.
        bool isCri = (bool)Params[0];

        float ret = 0.0f;

        if (isCri)
        {
            ret = OPerationData.Parameter2;
        }
        else
        {
            ret = OPerationData.Parameter1;
        }

        
        return ret;

    }

    protected override void OnExcuteCMD(UnitPropData Trigger, List<Unit> Targets, params object[] Params)
    {
        base.OnExcuteCMD(Trigger, Targets, Params);

        float bounceValue = 0.0f;

        bounceValue = OPerationData.Parameter1;

        Trigger.ChangePropertyValue(UnitPropType.HURT_BOUNCE_VALUE, bounceValue);

        Trigger.ChangePropertyValue(UnitPropType.HURT_BOUNCE_PERCENT, OPerationData.Parameter2);
    }
}
