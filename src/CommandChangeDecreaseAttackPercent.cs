/*****************************************
 * 功能：降低攻击百分比
 * ***************************************/
using System.Collections.Generic;

public class CommandChangeDecreaseAttackPercent : BaseCommand
{
    public CommandChangeDecreaseAttackPercent()
    {
        CalPropType = UnitPropType.DECREASE_ATTACK_VALUE;
    }
    /// <summary>
    /// Adds Parameter1 to DECREASE_ATTACK_VALUE and Parameter2 to DECREASE_ATTACK_PERCENT on the
    /// Trigger's property data.
    /// </summary>
    protected override void OnExcuteCMD(UnitPropData Trigger, List<Unit> Targets, params object[] Params)
    {
        base.OnExcuteCMD(Trigger, Targets, Params);

        Trigger.ChangePropertyValue(UnitPropType.DECREASE_ATTACK_VALUE, OPerationData.Parameter1);
        Trigger.ChangePropertyValue(UnitPropType.DECREASE_ATTACK_PERCENT, OPerationData.Parameter2);
    }
    /// <summary>
    /// Negates both parameters on the target's properties; for example, an apply of +15 and +0.1 is
    /// balanced here by -15 and -0.1.
    /// </summary>
    public override void ClearState(Unit Target)
    {
        base.ClearState(Target);

        Target.AttributeComp.Prop.ChangePropertyValue(UnitPropType.DECREASE_ATTACK_VALUE, -OPerationData.Parameter1 );

        Target.AttributeComp.Prop.ChangePropertyValue(UnitPropType.DECREASE_ATTACK_PERCENT, -OPerationData.Parameter2 );
    }
}
