/*
 * Uses the same SP_RECOVER_SPEED_VALUE property type as the enemy-facing variant; Calculate only
 * forwards to the base implementation.
 */
using UnityEngine;

public class CommandChangeSPRecoverSpeedToSelf : BaseCommand
{

    public CommandChangeSPRecoverSpeedToSelf()
    {
        CalPropType = UnitPropType.SP_RECOVER_SPEED_VALUE;
        
    }

    public override object Calculate(int TargetId, params object[] Params)
    {
        return base.Calculate(TargetId, Params);
    }
}
