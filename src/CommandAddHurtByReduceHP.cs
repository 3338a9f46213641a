/*
 * Deals skill damage scaled by the trigger owner's current HP to each target, then charges the
 * owner part of that HP as self-damage. Each target's hit goes through attacker and target
 * modifiers, ignore rules and a minimum of 1. Hits on targets under the hurt-average state are
 * pooled, averaged and spread over the units GetReverseUnitByBuffState returns. All results,
 * including the self-damage, go out together in one BroatcastHurtInfo call.
 */
using System.Collections.Generic;

using UnityEngine;
using EnumLibrary;

public class CommandAddHurtByReduceHP : BaseCommand
{
	public CommandAddHurtByReduceHP()
	{
	}

	protected override void OnExcuteCMD(UnitPropData Trigger, List<Unit> Targets, params object[] Params)
	{
		int SkillId = (int)Params[0];
		BulletEditorConfigItem _bulletInfo = (BulletEditorConfigItem)Params[1];
		List<HurtInfo> hurtInfos = new List<HurtInfo>();
		List<HurtInfo> hurtInfosEx = new List<HurtInfo>();
		bool isExist = false;
		float hurtTotal = 0;
		HurtInfo info = null;
		// HP is read once before the loop, so every target and the self-damage use the same value.
		float hp = Trigger.Owner.AttributeComp.Prop.GetRealProp(UnitPropType.CUR_HP);
		foreach (Unit Hurter in Targets)
		{
			BaseCommand.HurtType HurtType = BaseCommand.HurtType.HURT_NORMAL;
			BaseCommand.HurtExtraType HurtExtraType = BaseCommand.HurtExtraType.HURT_NONE;
			SkillConfig skillConfig = SkillConfig.dic[SkillId];
			info = new HurtInfo();
			info.Attacker = Trigger;
			info.Target = Hurter;
			info.ActionType = BaseCommand.HurtActionType.ACTION_NONE;
			info.HurtExtraType = BaseCommand.HurtExtraType.HURT_NONE;
			if (skillConfig == null)
			{
				UnityEngine.Debug.LogError("SkillId不存在：" + SkillId);
			}
			HurtType = BaseCommand.HurtType.HURT_SKILL;
			// Example: HP 1000, Parameter2 0.1 and Parameter1 -50 give 100 + 50 = 150 before
			// modifiers, because Parameter1's sign is dropped.
			float HurtValue = hp * OPerationData.Parameter2 + Mathf.Abs(OPerationData.Parameter1);
            //计算伤害
            HurtValue = PropertyCalculateUtils.CalculateHurtResult(Trigger, Hurter, HurtValue, HurtType);
			//受伤方的处理
			bool hurtIgnored = BattleHurtLogicManager.Instance.CheckHurtIngnore(Hurter.BuffComp.Buffs, HurtType);
			if (hurtIgnored)
			{
				HurtValue = 0;
			}
			else if (Hurter.AttributeComp.Prop.GetRealProp(UnitPropType.INGNORE_HURT_COUNT) > 0)
			{
				// An ignore charge zeroes the hit when the type is all, when it is remote and the
				// target's own config is not remote, or when it is melee and the target's config
				// is remote. Each such hit spends one charge.
				int ingnoretype = (int)Hurter.AttributeComp.Prop.GetRealProp(UnitPropType.INGNORE_HURT_TYPE);
				if (ingnoretype == (int)PlayerIngnoreHurtType.INGNORE_ALL
					|| (ingnoretype == (int)PlayerIngnoreHurtType.INGNORE_REMOTE
					&& !Hurter.AttributeComp.Prop.Config.isRemote)
					|| (ingnoretype == (int)PlayerIngnoreHurtType.INGNORE_MELEE
					&& Hurter.AttributeComp.Prop.Config.isRemote))
				{
					HurtValue = 0;
					Hurter.AttributeComp.Prop.ChangePropertyValue(UnitPropType.INGNORE_HURT_COUNT, -1, 0);
				}
			}
			// Only the buff-based ignore keeps 0. A hit zeroed by an ignore charge is raised back
			// to 1 here.
			if (HurtValue < 1 && !hurtIgnored)
			{
				HurtValue = 1;
			}
			info.HurtSkillId = skillConfig.id;
			info.IsEnd = true;
			info.HurtType = HurtType;
			info.HurtBullet = _bulletInfo;
			info.HurtExtraType = HurtExtraType;
			info.HurtValue = (int)HurtValue;
			hurtInfos.Add(info);
            if (Hurter.BuffComp.IsHurtAvrage())
			{
				isExist = true;
				hurtTotal += info.HurtValue;
				hurtInfosEx.Add(info);
			}
		}
		if (isExist)
		{
			List<Unit> listTemp = UnitManager.GetInstance().GetReverseUnitByBuffState(Trigger.InitSide, BuffStateType.STATE_HURT_AVRAGE);
			int tempCount = listTemp.Count;
			// Example: pooled hits of 300 and 100 over four listed units give 100 each. The two
			// pooled infos are rewritten to 100 and their targets removed from the list, so the
			// other two units get new normal hits.
			float hurtValueTemp = hurtTotal / tempCount;
			foreach (HurtInfo temp in hurtInfosEx)
			{
				temp.HurtValue = (int)hurtValueTemp;
				listTemp.Remove(temp.Target);
			}
			foreach (Unit unit in listTemp)
			{
				//减伤
				float unitHurtValue = PropertyCalculateUtils.CalculateHurterDemageByHurtValue(unit, hurtValueTemp);
				HurtInfo infoTemp = new HurtInfo();
				infoTemp.Attacker = Trigger;
				infoTemp.Target = unit;
				infoTemp.ActionType = BaseCommand.HurtActionType.ACTION_NONE;
				infoTemp.HurtExtraType = BaseCommand.HurtExtraType.HURT_NONE;
				infoTemp.HurtSkillId = 0;
				infoTemp.HurtType = BaseCommand.HurtType.HURT_NORMAL;
				infoTemp.HurtValue = (int)unitHurtValue;
				hurtInfos.Add(infoTemp);
			}
		}

		info = new HurtInfo();
		info.Attacker = Trigger;
		info.Target = Trigger.Owner;
		info.ActionType = BaseCommand.HurtActionType.ACTION_NONE;
		info.HurtExtraType = BaseCommand.HurtExtraType.HURT_NONE;
		info.HurtSkillId = SkillId;
		info.IsEnd = true;
		info.HurtType = BaseCommand.HurtType.HURT_SKILL;
		info.HurtBullet = _bulletInfo;
		info.HurtExtraType = BaseCommand.HurtExtraType.HURT_NONE;
		// Self-damage uses HP times Parameter2 without Parameter1: HP 1000 and 0.1 give 100 before
		// the owner's own received-damage modifiers.
		info.HurtValue = (int)PropertyCalculateUtils.CalculateHurterDemageByHurtValue(Trigger.Owner, hp * OPerationData.Parameter2);
		hurtInfos.Add(info);

		BaseCommand.BroatcastHurtInfo(hurtInfos);
	}
}
