/*
 * Revives the trigger's owner with the first parameter plus the second parameter times max HP.
 */
using System.Collections.Generic;
using UnityEngine;

public class CommandRelive : BaseCommand
{
    public CommandRelive()
    {        
    }

    #region override

    protected override void OnExcuteCMD(UnitPropData Trigger, List<Unit> Targets, params object[] Params)
    {
        base.OnExcuteCMD(Trigger, Targets, Params);

        // Reads the base value, unlike the real values read elsewhere; e.g. 100 + 0.5 × 2000 gives
        // 1100.
        float maxHp = Trigger.GetBaseProp(UnitPropType.HP_MAX);
        float param1 = OPerationData.Parameter1;
        float param2 = OPerationData.Parameter2;
        Trigger.Owner.Revive(param1 + maxHp * param2);
    }

    #endregion
}
