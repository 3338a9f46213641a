/*
 * Adds to the trigger's own unit the buff whose id is the first operation parameter. The trigger
 * is the source, the level is this command's, and the duration is parsed from LastTime.
 */
using System.Collections.Generic;
using UnityEngine;
using EnumDefine;

public class CommandSelfAddBuff : BaseCommand
{
    public CommandSelfAddBuff()
    {

    }

    #region override

    protected override void OnExcuteCMD(UnitPropData Trigger, List<Unit> Targets, params object[] Params)
    {
        base.OnExcuteCMD(Trigger, Targets, Params);
        if (Trigger != null)
        {
            Trigger.Owner.BuffComp.Add((int)OPerationData.Parameter1, Trigger.Uid, this.CommandLevel, float.Parse(OPerationData.LastTime));
        }
    }

    #endregion
}
