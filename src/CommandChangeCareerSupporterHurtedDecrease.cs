/*
 * On execution adds Parameter1 to the triggering unit's CARRER_SUPPORTER_HURTED_DECREASE and
 * Parameter2 to CARRER_SUPPORTER_HURTED_DECREASE_PER, after the base step has run; no Calculate or
 * ClearState override is declared here.
 */
using UnityEngine;
using System.Collections.Generic;

//生涯支援人员  受到伤害减免百分比
public class CommandChangeCareerSupporterHurtedDecrease : BaseCommand {

    public CommandChangeCareerSupporterHurtedDecrease()
    {
        CalPropType = UnitPropType.CARRER_SUPPORTER_HURTED_DECREASE;
    }
    protected override void OnExcuteCMD(UnitPropData Trigger, List<Unit> Targets, params object[] Params)
    {
        base.OnExcuteCMD(Trigger, Targets, Params);
        Trigger.ChangePropertyValue(UnitPropType.CARRER_SUPPORTER_HURTED_DECREASE, OPerationData.Parameter1);
        Trigger.ChangePropertyValue(UnitPropType.CARRER_SUPPORTER_HURTED_DECREASE_PER, OPerationData.Parameter2);
    }
}
