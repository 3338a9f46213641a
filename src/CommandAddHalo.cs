/*
 * Creates halos for the skill in Params[0], using the target selector whose id is the skill's
 * AreaBuffSelectorId extension value.
 */
using System.Collections.Generic;

using UnityEngine;
using EnumLibrary;

/// <summary>
/// 获得一个 光环.
/// </summary>
public class CommandAddHalo : BaseCommand
{
	public CommandAddHalo()
	{
	}

	protected override void OnExcuteCMD(UnitPropData Trigger, List<Unit> Targets, params object[] Params)
	{
		base.OnExcuteCMD(Trigger, Targets, Params);
		BaseSkill Skill = (BaseSkill)Params[0];
		TargetSelectorConfig TSConfig = (TargetSelectorConfig.dic[int.Parse(Skill.ExtConfigs[SkillExtType.AreaBuffSelectorId])]);
		int haloCount = Targets.Count;
        
        // The target units are never passed to the factory; only their count sets how many halos
        // are built, so an empty list builds none.
        for (int i = 0; i < haloCount; i++)
		{
			Factory.CreateHalo(Trigger, Skill, TSConfig, 1, (int)OPerationData.Parameter2);
		}
	}
}
