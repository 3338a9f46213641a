/*
 * Creates area buffs for the skill in Params[0] and the bullet in Params[1], with the selector
 * named by the skill's AreaBuffSelectorId. Parameter2 is passed as an int and Parameter1 as is.
 */
using System.Collections.Generic;

using UnityEngine;
using EnumLibrary;

/// <summary>
/// 添加场景元素
/// </summary>
public class CommandAddSceneElement : BaseCommand
{
	public CommandAddSceneElement()
	{
	}

	protected override void OnExcuteCMD(UnitPropData Trigger, List<Unit> Targets, params object[] Params)
	{
		base.OnExcuteCMD(Trigger, Targets, Params);
		BaseSkill Skill = (BaseSkill)Params[0];
		BulletEditorConfigItem bulletInfo = (BulletEditorConfigItem)Params[1];
		TargetSelectorConfig TSConfig = (TargetSelectorConfig.dic[int.Parse(Skill.ExtConfigs[SkillExtType.AreaBuffSelectorId])]);
		int tempCount = Targets.Count;
		// Only the target count is used: one area buff is created per target.
		for (int i = 0; i < tempCount; i++)
		{
			Factory.CreateAreaBuff(Trigger, Skill, bulletInfo, TSConfig, 1, (int)OPerationData.Parameter2, OPerationData.Parameter1);
		}
	}
}
