/*
 * Calls RemoveAllBuff on every unit in Targets after the base execution step.
 */
using System.Collections.Generic;

public class CommandClearAllBuff : BaseCommand
{
    public CommandClearAllBuff()
    {
    }

    protected override void OnExcuteCMD(UnitPropData Trigger, List<Unit> Targets, params object[] Params)
    {
        base.OnExcuteCMD(Trigger, Targets, Params);

        foreach (Unit tar in Targets)
        {
            tar.BuffComp.RemoveAllBuff();
        }

    }
}
