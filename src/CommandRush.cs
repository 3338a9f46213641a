/*
 * Switches the trigger's owner into rush AI mode toward the first target. The mode receives both
 * operation parameters plus a delay and an acceleration parsed from Ext, each defaulting to 0 when
 * its key is absent.
 */
using System.Collections.Generic;

using UnityEngine;
using EnumLibrary;

public class CommandRush : BaseCommand
{
    public CommandRush()
    {

    }

    protected override void OnExcuteCMD(UnitPropData Trigger, List<Unit> Targets, params object[] Params)
    {
        // Null or empty targets skip the whole command, including Ext parsing.
        if (Targets != null&&Targets.Count>0)
        {
            Dictionary<string, string> parameter = SwitchUtil.ExtConfigAnalysis(OPerationData.Ext);
            float delayTime = 0;
            float accelerate = 0;
            if (parameter.ContainsKey("delayTime"))
            {
                // A key that is present but holds a malformed value makes float.Parse throw.
                delayTime = float.Parse(parameter["delayTime"]);
            }
            if (parameter.ContainsKey("acceleration"))
            {
                accelerate = float.Parse(parameter["acceleration"]);
            }
            Trigger.Owner.AiComp.ChangeActionModel(ActionModel.RUSH_MODEL, new object[] { OPerationData.Parameter1, OPerationData.Parameter2, delayTime, accelerate, Targets[0] });       
        }
    }
}
