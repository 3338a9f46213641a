/*
 * Heals exactly like the cure command, because its override only forwards to the base cure logic.
 */
using System.Collections.Generic;
using UnityEngine;

public class CommandCureHpDown : CommandCure
{
    public CommandCureHpDown()
    {

    }

    protected override void OnExcuteCMD(UnitPropData Trigger, List<Unit> Targets, params object[] Params)
    {
        base.OnExcuteCMD(Trigger, Targets, Params);
    }
}
