/*
 * Switches the trigger's owner into dash AI mode toward the first target, passing the first
 * operation parameter. Does nothing when there are no targets.
 */
using System.Collections.Generic;
using EnumLibrary;

public class CommandDash : BaseCommand
{
    public CommandDash()
    {

    }

    protected override void OnExcuteCMD(UnitPropData Trigger, List<Unit> Targets, params object[] Params)
    {
        if (Targets.Count > 0)
        {
            Trigger.Owner.AiComp.ChangeActionModel(ActionModel.DASH_MODEL, new object[] { OPerationData.Parameter1, Targets[0] });
        }
    }
}
