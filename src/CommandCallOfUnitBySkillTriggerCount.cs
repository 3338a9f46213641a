/*
 * Summons a unit whose SkillTriggerCount comes from Parameter1 and places it according to the Ext
 * stance value. It overrides the public ExcuteCMD rather than OnExcuteCMD and passes 0 as the
 * fourth creation argument.
 */
using System.Collections.Generic;
using System;
using EnumLibrary;
using UnityEngine;

public class CommandCallOfUnitBySkillTriggerCount : BaseCommand {
	public CommandCallOfUnitBySkillTriggerCount():base()
	{
    }

	public override void ExcuteCMD(UnitPropData Trigger, List<Unit> Targets, params object[] Params)
	{
		var config = SwitchUtil.ExtConfigAnalysis(OPerationData.Ext);
		bool invincible = false;
		if(config.ContainsKey("invincible"))
		{
            invincible = config["invincible"].Equals("1") ? true : false;
		}
		int stance = 0;
		if(config.ContainsKey("stance"))
		{
			// A non-integer stance throws in int.Parse; a missing key logs an error and leaves
			// stance 0.
			stance = int.Parse(config["stance"]);
		}else
		{
			Debug.LogError("找不到站位信息！");
		}

		UnitManager.GetInstance().CreateCallOfUnit(Trigger, CommandLevel, (int)OPerationData.Parameter2, 0, invincible,new Color(0,0,0), (Unit unit) =>
		{
			unit.SkillTriggerCount = (int)OPerationData.Parameter1;

			var callPosition = Vector3.zero;
			switch(stance)
			{
			// Stance 3 spawns ahead of the owner by both radii with up to 0.5 of lateral jitter,
			// facing forward.
			case 3:
				callPosition = Trigger.Owner.GetPosition() + Trigger.Owner.transform.right * UnityEngine.Random.Range(-0.5f, 0.5f) + Trigger.Owner.transform.forward * (unit.GetRadius() + Trigger.Owner.GetRadius());
				callPosition.y = 0;
				unit.SteeringComp.SetPosition(callPosition);
				unit.SteeringComp.FaceTo(Trigger.Owner.transform.forward);
				break;
			case 4:
				// Stance 4 centres on MovingLimit, using the z/w midpoint for x and the x/y
				// midpoint for z, each jittered by up to 1.
				Vector4 battleArea = BattleApp.MovingLimit;
				float center = (battleArea.z + battleArea.w) * 0.5f;
				float middle = (battleArea.x + battleArea.y) * 0.5f;
				callPosition.x = center + UnityEngine.Random.Range(-1f, 1f);
				callPosition.z = middle + UnityEngine.Random.Range(-1f, 1f);
				unit.SteeringComp.SetPosition(callPosition);
				break;
			}
			// Other stances skip positioning, so the effect plays at callPosition's zero default.
			EffectManager.GetInstance().ShowGeneralEffect(EffectManager.EFFECT_CLONE_SHOW_HIDE, callPosition, Vector3.zero);
			unit.Born();
		});
	}
}
