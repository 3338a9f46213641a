/*
 * Sets one property of the trigger unit from a skill's numbers. The property type is parsed from
 * Ext, the skill is looked up by the id in Params[0], and the single update goes to
 * GameUpdateRoleProperty.
 */
using System.Collections.Generic;

using UnityEngine;
using EnumLibrary;
using BattleDataStructLib;

public class CommandAddPropertyValue : BaseCommand
{
	public CommandAddPropertyValue()
	{
	}

	protected override void OnExcuteCMD(UnitPropData Trigger, List<Unit> Targets, params object[] Params)
	{
		base.OnExcuteCMD(Trigger, Targets, Params);
		UnitPropType proType = (UnitPropType)(int.Parse(OPerationData.Ext));
		int skillID = (int)Params[0];
		BaseSkill PlayerSkill = Trigger.Owner.SkillComp.GetSkillById(skillID);
		List<PropertyUpdateInfo> updateList = new List<PropertyUpdateInfo>();
        PropertyUpdateInfo updateInfo = new PropertyUpdateInfo();
		updateInfo.PlayerId = Trigger.Uid;
		// The value is never negative, because GetSkillPropertyBySkillLevel returns an absolute
		// value.
		updateInfo.Value = PropertyCalculateUtils.GetSkillPropertyBySkillLevel(skillID, PlayerSkill.Config.SkillLevel, this, Trigger);
		updateInfo.PropertyType = proType;
		updateList.Add(updateInfo);

		BattleBuffManager.GetInstance().GameUpdateRoleProperty(updateList);
	}
}
