/*
 * On execution adds Parameter1 to the triggering unit's CAREER_FIGHTER_HURTED_DECREASE and
 * Parameter2 to CAREER_FIGHTER_HURTED_DECREASE_PER, after the base step has run; no Calculate or
 * ClearState override is declared here.
 */
using UnityEngine;
using System.Collections.Generic;

//生涯勇士角色，最终受到伤害百分比
public class CommandChangeCareerFighterHurtedDecrease : BaseCommand {

    public CommandChangeCareerFighterHurtedDecrease()
    {
        CalPropType = UnitPropType.CAREER_FIGHTER_HURTED_DECREASE;
    }
    protected override void OnExcuteCMD(UnitPropData Trigger, List<Unit> Targets, params object[] Params)
    {
        base.OnExcuteCMD(Trigger, Targets, Params);

        Trigger.ChangePropertyValue(UnitPropType.CAREER_FIGHTER_HURTED_DECREASE, OPerationData.Parameter1);
        Trigger.ChangePropertyValue(UnitPropType.CAREER_FIGHTER_HURTED_DECREASE_PER, OPerationData.Parameter2);
    }
}
