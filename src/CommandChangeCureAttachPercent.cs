/************************************
 * 功能：增加治疗效果百分比
 * ***********************************/
using System.Collections.Generic;

public class CommandChangeCureAttachPercent : BaseCommand
{

    public CommandChangeCureAttachPercent()
    {
        CalPropType = UnitPropType.CURE_ATTACH_VALUE;

    }
    /// <summary>
    /// Adds Parameter1 to CURE_ATTACH_VALUE and Parameter2 to CURE_ATTACH_PERCENT on the Trigger's
    /// property data.
    /// </summary>
    protected override void OnExcuteCMD(UnitPropData Trigger, List<Unit> Targets, params object[] Params)
    {
        base.OnExcuteCMD(Trigger, Targets, Params);

        Trigger.ChangePropertyValue(UnitPropType.CURE_ATTACH_VALUE, OPerationData.Parameter1);
        Trigger.ChangePropertyValue(UnitPropType.CURE_ATTACH_PERCENT, OPerationData.Parameter2);
    }
    /// <summary>
    /// Subtracts the same two parameters from the target's properties so that they cancel the
    /// execution; for example, +10 and +0.2 are matched by -10 and -0.2.
    /// </summary>
    public override void ClearState(Unit Target)
    {
        base.ClearState(Target);

        Target.AttributeComp.Prop.ChangePropertyValue(UnitPropType.CURE_ATTACH_VALUE, -OPerationData.Parameter1 );

        Target.AttributeComp.Prop.ChangePropertyValue(UnitPropType.CURE_ATTACH_PERCENT, -OPerationData.Parameter2 );
    }
}
