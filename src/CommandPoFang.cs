/*
 * Builds one HurtInfo per target, carrying no damage type and a PoFang action attributed to the
 * trigger. All the records are broadcast in one call.
 */
using System.Collections.Generic;
using UnityEngine;
using EnumDefine;

public class CommandPoFang : BaseCommand
{
    public CommandPoFang()
    {
        
    }

    #region override

    protected override void OnExcuteCMD(UnitPropData Trigger, List<Unit> Targets, params object[] Params)
    {
        base.OnExcuteCMD(Trigger, Targets, Params);

        List<HurtInfo> infos = new List<HurtInfo>();
        // With no targets, an empty list is still broadcast.
        for (int i = 0, iMax = Targets.Count; i < iMax; ++i)
        {
            HurtInfo info = new HurtInfo();
            info.Attacker = Trigger;
            info.Target = Targets[i];
            info.HurtType = HurtType.HURT_NONE;
            info.ActionType = HurtActionType.ACTION_POFANG;

            infos.Add(info);
        }

        BroatcastHurtInfo(infos);
    }

    #endregion
}
