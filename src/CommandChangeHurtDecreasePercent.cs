/***************************************
 * 功能：减伤百分比
 * *************************************/
using UnityEngine;

/// <summary>
/// Only sets CalPropType to DECREASE_HURT_VALUE; all other behaviour is inherited from BaseCommand.
/// </summary>
public class CommandChangeHurtDecreasePercent : BaseCommand
{

    public CommandChangeHurtDecreasePercent()
    {
        CalPropType = UnitPropType.DECREASE_HURT_VALUE;
    }
}
