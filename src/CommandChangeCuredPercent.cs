/*
 * Raises how strongly a unit is healed. Execution adds Parameter1 to CURED_ATTACH_VALUE and
 * Parameter2 to CURED_ATTACH_PERCENT on the Trigger's data, and ClearState subtracts both from the
 * target's properties, so one apply followed by one clear nets to zero.
 */
using System.Collections.Generic;

/************************************
 * 功能：增加被治疗效果百分比
 * ***********************************/
public class CommandChangeCuredPercent : BaseCommand
{
    public CommandChangeCuredPercent()
    {
        CalPropType = UnitPropType.CURED_ATTACH_VALUE;
    }

    protected override void OnExcuteCMD(UnitPropData Trigger, List<Unit> Targets, params object[] Params)
    {
        base.OnExcuteCMD(Trigger, Targets, Params);

        Trigger.ChangePropertyValue(UnitPropType.CURED_ATTACH_VALUE, OPerationData.Parameter1);
        Trigger.ChangePropertyValue(UnitPropType.CURED_ATTACH_PERCENT, OPerationData.Parameter2);
    }
    public override void ClearState(Unit Target)
    {
        base.ClearState(Target);

        Target.AttributeComp.Prop.ChangePropertyValue(UnitPropType.CURED_ATTACH_VALUE, -OPerationData.Parameter1);

        Target.AttributeComp.Prop.ChangePropertyValue(UnitPropType.CURED_ATTACH_PERCENT, -OPerationData.Parameter2);
    }
}
