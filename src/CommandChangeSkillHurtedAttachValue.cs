/*
 * Adds flat and percentage hurted bonuses to a skill. Execution adds Parameter1 to
 * SKILL_HURTED_ATTACH_VALUE and Parameter2 to SKILL_HURTED_PERCENT on the Trigger's data, and
 * ClearState subtracts both from the target.
 */
using System.Collections.Generic;

/************************************
 * 功能：指定技能，增加群怪技能的受到伤害加成
 * ***********************************/
public class CommandChangeSkillHurtedAttachValue : BaseCommand
{

    public CommandChangeSkillHurtedAttachValue()
    {
        CalPropType = UnitPropType.SKILL_HURTED_ATTACH_VALUE;
    }

    protected override void OnExcuteCMD(UnitPropData Trigger, List<Unit> Targets, params object[] Params)
    {
        base.OnExcuteCMD(Trigger, Targets, Params);

        Trigger.ChangePropertyValue(UnitPropType.SKILL_HURTED_ATTACH_VALUE, OPerationData.Parameter1);
        Trigger.ChangePropertyValue(UnitPropType.SKILL_HURTED_PERCENT, OPerationData.Parameter2);
    }

    /// <summary>
    /// Uses the same parameters negated, so one apply and one clear leave both properties where
    /// they started.
    /// </summary>
    public override void ClearState(Unit Target)
    {
        base.ClearState(Target);

        Target.AttributeComp.Prop.ChangePropertyValue(UnitPropType.SKILL_HURTED_ATTACH_VALUE, -OPerationData.Parameter1 );

        Target.AttributeComp.Prop.ChangePropertyValue(UnitPropType.SKILL_HURTED_PERCENT, -OPerationData.Parameter2 );
    }
}
