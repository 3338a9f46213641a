/*
 * Removes only buffs whose config type is BUFF_TYPE_GAIN from each target; other buff types stay
 * in place.
 */
using System.Collections.Generic;

public class CommandClearAllGainBuff : BaseCommand
{
    public CommandClearAllGainBuff()
    {
    }

    protected override void OnExcuteCMD(UnitPropData Trigger, List<Unit> Targets, params object[] Params)
    {
        base.OnExcuteCMD(Trigger, Targets, Params);

        List<Buff> l_buffs;
        foreach (Unit tar in Targets)
        {
            // Iterates over a copy of the buff list so that Remove can change the live list
            // without breaking the enumeration.
            l_buffs = tar.BuffComp.Buffs.GetRange(0, tar.BuffComp.Buffs.Count);
            foreach (Buff buff in l_buffs)
            {
                if (buff.Config.type == EnumLibrary.BuffType.BUFF_TYPE_GAIN)
                {
                    tar.BuffComp.Remove(buff);
                }
            }   
        }

    }
}
