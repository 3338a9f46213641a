/*
 * Summons a unit with id Parameter2 for the trigger, passing Parameter1 and an optional invincible
 * flag from Ext. The callback places the unit in front of the trigger's owner, shows the effect,
 * faces it the owner's way, and only then calls Born.
 */
using System.Collections.Generic;
using System;
using EnumLibrary;
using UnityEngine;

public class CommandCallOfUnitByLifeTime : BaseCommand {
	public CommandCallOfUnitByLifeTime():base()
	{
    }

    protected override void OnExcuteCMD(UnitPropData Trigger, List<Unit> Targets, params object[] Params)
    {

        var config = SwitchUtil.ExtConfigAnalysis(OPerationData.Ext);
		bool invincible = false;
		if(config.ContainsKey("invincible"))
		{
            // Only the exact string "1" enables invincibility; any other value or a missing key
            // leaves it off.
            invincible = config["invincible"].Equals("1") ? true : false;
		}
        UnitManager.GetInstance().CreateCallOfUnit(Trigger, CommandLevel, (int)OPerationData.Parameter2, OPerationData.Parameter1, invincible,new Color(0,0,0), (Unit unit) =>
        {
            // The unit spawns just clear of both bodies on the ground plane; radii 0.5 and 0.6 put
            // it 1.1 ahead, with y forced to 0.
            var callPosition = Trigger.Owner.GetPosition() + Trigger.Owner.transform.forward * (unit.GetRadius() + Trigger.Owner.GetRadius());
            callPosition.y = 0;
            EffectManager.GetInstance().ShowGeneralEffect(EffectManager.EFFECT_CLONE_SHOW_HIDE, callPosition, Vector3.zero);
            unit.SteeringComp.SetPosition(callPosition);
            unit.SteeringComp.FaceTo(Trigger.Owner.transform.forward);
            unit.Born();
        });
    }
}
