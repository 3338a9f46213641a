/*
 * On execution adds Parameter1 to the triggering unit's CARRER_SUPPORTER_HURT_ATTACH and
 * Parameter2 to CARRER_SUPPORTER_HURT_ATTACH_PER, after the base step has run; no Calculate or
 * ClearState override is declared here.
 */
using UnityEngine;
using System.Collections.Generic;

//生涯支援人员 攻击加成（加成百分比）
public class CommandChangeCareerSupporterHurtAttach : BaseCommand {

    public CommandChangeCareerSupporterHurtAttach()
    {
        CalPropType = UnitPropType.CARRER_SUPPORTER_HURT_ATTACH;
    }
    protected override void OnExcuteCMD(UnitPropData Trigger, List<Unit> Targets, params object[] Params)
    {
        base.OnExcuteCMD(Trigger, Targets, Params);

        Trigger.ChangePropertyValue(UnitPropType.CARRER_SUPPORTER_HURT_ATTACH, OPerationData.Parameter1);
        Trigger.ChangePropertyValue(UnitPropType.CARRER_SUPPORTER_HURT_ATTACH_PER, OPerationData.Parameter2);
    }
}
