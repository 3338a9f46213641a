/*
 * Removes from each target every buff whose config id equals the first operation parameter.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using EnumDefine;

public class CommandRemoveBuff : BaseCommand
{
    public CommandRemoveBuff()
    {        
    }

    #region override

    protected override void OnExcuteCMD(UnitPropData Trigger, List<Unit> Targets, params object[] Params)
    {
        base.OnExcuteCMD(Trigger, Targets, Params);
        List<Buff> buffs;
        List<BattleBuffManager.RemoveBuffInfo> removeInfos = new List<BattleBuffManager.RemoveBuffInfo>();
        foreach (Unit target in Targets)
        {
            // A snapshot copy is iterated, so removals from the live list cannot break the
            // enumeration.
            buffs = target.BuffComp.Buffs.GetRange(0, target.BuffComp.Buffs.Count);
            foreach (Buff buff in buffs)
            {
                // Compares the float parameter with the int id; e.g. 1001.0 matches id 1001, and
                // duplicate buffs with that id are all removed.
                if(buff.Config.id== OPerationData.Parameter1)
                {
                    target.BuffComp.Remove(buff);
                }
            }

        }
    }

    #endregion
}
