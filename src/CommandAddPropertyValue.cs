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
		List<PropertyUpdateInfo> tlist = new List<PropertyUpdateInfo>();
        PropertyUpdateInfo temp = new PropertyUpdateInfo();
		temp.PlayerId = Trigger.Uid;
		temp.Value = PropertyCalculateUtils.GetSkillPropertyBySkillLevel(skillID, PlayerSkill.Config.SkillLevel, this, Trigger);
		temp.PropertyType = proType;
		tlist.Add(temp);

		BattleBuffManager.GetInstance().GameUpdateRoleProperty(tlist);
	}
}
