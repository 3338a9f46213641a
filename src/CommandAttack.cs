/*
 * Resolves one attack against a list of targets. For each target it builds a HurtInfo: the value
 * starts from skill-level or physical-attack scaling, is randomised and scaled, goes through
 * PropertyCalculateUtils, and is then reduced by ignore rules, blocking and crits. Bounce entries
 * and redistributed entries for units whose BuffComp reports IsHurtAvrage are added to the same
 * list, and the list is broadcast once. The summed damage then feeds on-hurt healing for the
 * trigger's owner, which commands named in TriggerList can raise. A CommandFall child is queued
 * when a hit pushes a target's accumulated fall damage past 20% of its base HP_MAX.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using EnumLibrary;

public class CommandAttack : BaseCommand
{   
	public CommandAttack():base()
	{

    }

    protected override void OnExcuteCMD(UnitPropData Trigger, List<Unit> Targets, params object[] Params)
    {

        // Params are positional: skill id, bullet config, block flag, isEnd flag, and an optional
        // damage percent. A shorter array throws IndexOutOfRangeException, and wrong types throw
        // InvalidCastException.
        int skillId = (int)Params[0];
        BulletEditorConfigItem bulletConfig = (BulletEditorConfigItem)Params[1];
        bool ignoreBlock = (bool)Params[2];
        bool isEnd = (bool)Params[3];
        float percent = 1.0f;
        if (Params.Length > 4)
        {
            percent = (float)Params[4];
        }

        // Clones always take their owner's InheritPercent, which overrides any percent passed in
        // Params[4].
        if (Trigger.Type == UnitType.Clone)
        {
            var ownerUnit = Trigger.Owner;
            percent = ownerUnit.InheritPercent;
        }
        //受击信息
        var hurtInfos = new List<HurtInfo>();
        // linkHurtInfos collects the entries of targets whose BuffComp reports IsHurtAvrage, and
        // toAvrage sums their values; realHurtValue sums everything dealt, bounce entries
        // included, for the healing step at the end.
        var linkHurtInfos = new List<HurtInfo>();
        var avrageHurt = false;
        var toAvrage = 0.0f;
        var realHurtValue = 0.0f;
        for (var i = 0; i < Targets.Count; i++)
        {
            var target = Targets[i];
            // Null entries are skipped, so the list may contain gaps without ending the loop.
            if (target == null)
            {
                continue;
            }
            var hurtType = HurtType.HURT_NORMAL;
            var hurtExtraType = HurtExtraType.HURT_NONE;
            SkillConfig skillConfig = SkillConfig.dic[skillId];
            var hurtInfo = new HurtInfo
            {
                Attacker = Trigger
				,Target = target
				,ActionType = HurtActionType.ACTION_NONE
				,HurtExtraType = HurtExtraType.HURT_NONE
			};
			if (skillConfig == null)
			{
				Debug.LogError ("SkillId不存在：" + skillId);
			}
			hurtType = skillConfig.type == SkillType.SKILL_NORMAL_ATTACK ? HurtType.HURT_NORMAL : HurtType.HURT_SKILL;

            float hurtValue = 0;
			// Non-normal skills use the level-scaled skill value when Parameter1 is non-zero, with
			// skill level 1 if the trigger's card has no entry for the skill. Otherwise damage is
			// physical attack times 1 + Parameter2, e.g. attack 100 with Parameter2 0.5 gives 150.
			if (skillConfig.type != SkillType.SKILL_NORMAL_ATTACK &&
                OPerationData.Parameter1 != 0)
            {
                var cardSkillInfo = Trigger.CardInfo.GetSkillInfoById(skillConfig.id);
                var skillLevel = 1;
                if (cardSkillInfo != null)
                {
                    skillLevel = cardSkillInfo.SkillLevel;
                }
                hurtValue = PropertyCalculateUtils.GetSkillPropertyBySkillLevel(skillConfig.id, skillLevel, this, Trigger);
            }
            else 
            {
                var attack = Trigger.GetRealProp(UnitPropType.ATK_PHY);
                hurtValue = attack + attack * OPerationData.Parameter2;
            }
			// The ±10% roll and the percent are applied before the shared damage formula, so 150
			// becomes 135 to 165, or 67.5 to 82.5 at percent 0.5.
			hurtValue *= UnityEngine.Random.Range (0.9f, 1.1f);
            hurtValue *= percent;
			hurtValue = PropertyCalculateUtils.CalculateHurtResult(Trigger, target, hurtValue, hurtType);
            //格挡率
            var blockRate = target.AttributeComp.Prop.GetRealProp(UnitPropType.BLOCK_RATE);

            //格挡减伤
            var blockHurtPercent = target.AttributeComp.Prop.GetRealProp(UnitPropType.BLOCK_HURT_PERCENT);

            //格挡减伤的上限
            var blockDemageMax = target.AttributeComp.Prop.GetRealProp(UnitPropType.BLOCK_MAX_DAMAGE);

            var states = target.BuffComp.Buffs;

            // A buff-based ignore zeroes the hit. Otherwise a positive INGNORE_HURT_COUNT zeroes
            // it and spends one charge when the ignore type matches: all, or remote/melee judged
            // by the target's own Config.isRemote.
            var hurtIgnored = BattleHurtLogicManager.Instance.CheckHurtIngnore(states, hurtType);
            if (hurtIgnored)
            {
                hurtValue = 0;
            }
            else if (target.AttributeComp.Prop.GetRealProp(UnitPropType.INGNORE_HURT_COUNT) > 0)
            {
                var ingoreHurtType = (int)target.AttributeComp.Prop.GetRealProp(UnitPropType.INGNORE_HURT_TYPE);
                if (ingoreHurtType == (int)PlayerIngnoreHurtType.INGNORE_ALL || (ingoreHurtType == (int)PlayerIngnoreHurtType.INGNORE_REMOTE && (!target.AttributeComp.Prop.Config.isRemote)) || (ingoreHurtType == (int)PlayerIngnoreHurtType.INGNORE_MELEE && target.AttributeComp.Prop.Config.isRemote))
                {
                    hurtValue = 0;
                    target.AttributeComp.Prop.ChangePropertyValue(UnitPropType.INGNORE_HURT_COUNT, -1,0);
                }
            }

            var hp_max = target.AttributeComp.Prop.GetBaseProp(UnitPropType.HP_MAX);
            var needFall = false;
            // Fall uses the value before block and crit. With HP_MAX 1000 the threshold is 200, so
            // 150 accumulated plus a 60 hit queues CommandFall, but only on a hit flagged isEnd.
            if ((target.StatistilcalComp.FallAccumulatedDmg + hurtValue) > (hp_max * 0.2f) && isEnd) {
                needFall = true;
                AddChildCommands(new CommandFall(), false);
            }

            var isBlock = false;            
            // The block roll needs a random value at or below BLOCK_RATE, no fall on this hit, and
            // the ignoreBlock parameter set to true.
            if (UnityEngine.Random.Range(0,1.0f) <= blockRate && !needFall && ignoreBlock)
            {
                hurtInfo.ActionType = HurtActionType.ACTION_BLOCK;
                isBlock = true;
            }

            // A rolled block, or a target already in the Block state, absorbs hurtValue ×
            // BLOCK_HURT_PERCENT capped at BLOCK_MAX_DAMAGE. For example, 200 × 0.3 = 60, capped
            // at 50, leaves 150. The absorbed part is recorded in the target's statistics and the
            // rest is truncated to a whole number.
            if (isBlock || target.StateComp.CurState.State == UnitStateType.Block)
            {
                var blockHurt = hurtValue * blockHurtPercent > blockDemageMax ? blockDemageMax : hurtValue * blockHurtPercent;
                target.StatistilcalComp.RecordDamage(blockHurt, Trigger, null);
                hurtValue = (int)(hurtValue - blockHurt);
            }
            // Crits are rolled only when neither block condition holds; a crit multiplies by
            // CRI_FACTOR_PHY, tags the hit HURT_CRIT and writes a battle log line.
            if (target.StateComp.CurState.State != UnitStateType.Block && !isBlock)
            {
				var criRate = Trigger.GetRealProp (UnitPropType.CRI_RATE_PHY);
				var hitValue = UnityEngine.Random.Range (0f, 1f);
				if (hitValue < criRate) {
					var criFactor = Trigger.GetRealProp (UnitPropType.CRI_FACTOR_PHY);
					hurtValue = criFactor * hurtValue;
					hurtExtraType = HurtExtraType.HURT_CRIT;
					BattleApp.Instance.AddBattleLog (Trigger.Config.name + "  暴击了！", BattleLogType.Cri);
				}
            }

            // Any hit not ignored by a buff deals at least 1, so a zero from the ignore-count
            // branch is raised back to 1.
            if (hurtValue < 1 && !hurtIgnored)
            {
                hurtValue = 1;
            }

            //设置受击信息
            hurtInfo.HurtSkillId = skillConfig.id;
            hurtInfo.IsEnd = isEnd;
            hurtInfo.HurtType = hurtType;
            hurtInfo.HurtBullet = bulletConfig;
            hurtInfo.HurtExtraType = hurtExtraType;
            // HurtValue is truncated to int here; the sharing pool adds this truncated value,
            // while realHurtValue adds the float.
            hurtInfo.HurtValue = (int)hurtValue;
            hurtInfos.Add(hurtInfo);
            if (target.BuffComp.IsHurtAvrage()) {
                avrageHurt = true;
                toAvrage += hurtInfo.HurtValue;
                linkHurtInfos.Add(hurtInfo);
            }
            //加上受击伤害
            realHurtValue += hurtValue;
            //反伤
            var hurtBounceValue = -target.AttributeComp.Prop.GetRealProp(UnitPropType.HURT_BOUNCE_VALUE);
            var hurtBouncePercent = target.AttributeComp.Prop.GetRealProp(UnitPropType.HURT_BOUNCE_PERCENT);
            // Reflected damage is the negated flat property plus the percentage times the final
            // hit. It is sent from the target's props to the trigger's owner, and its value also
            // counts toward realHurtValue.
            if (hurtBounceValue != 0 || hurtBouncePercent != 0)
            {
                var hurtInfo2 = new HurtInfo
                {
                    ActionType = HurtActionType.ACTION_NONE
                    ,Attacker = target.AttributeComp.Prop
                    ,Target = Trigger.Owner
					,HurtSkillId = 0
				    ,HurtExtraType = HurtExtraType.HURT_NONE
					,HurtType = HurtType.HURT_BOUNCE
					,HurtValue = (int)(hurtBounceValue + hurtBouncePercent * hurtValue)
				};
                realHurtValue += hurtInfo2.HurtValue;
                hurtInfos.Add(hurtInfo2);
            }
        }

        // Sharing divides the pooled linked hits by every unit returned for the trigger's side
        // with STATE_HURT_AVRAGE. For example, 300 pooled over 3 units sets each linked entry to
        // 100, and units not hit directly get a new entry with damage computed from 100.
        if (avrageHurt)
        {
            var avrageTargets = UnitManager.GetInstance().GetReverseUnitByBuffState(Trigger.InitSide, BuffStateType.STATE_HURT_AVRAGE);
            var value = toAvrage / avrageTargets.Count;
            foreach (var item in linkHurtInfos)
            {
                item.HurtValue = (int)value;
                // Removing the linked targets means the next loop adds entries only for sharers
                // that were not already hit.
                avrageTargets.Remove(item.Target);
            }
            foreach (var item in avrageTargets)
            {
                var itemValue = PropertyCalculateUtils.CalculateHurterDemageByHurtValue(item,value) ;
                var  info = new HurtInfo
                {
                    Attacker = Trigger,
                    Target = item,
                    ActionType = HurtActionType.ACTION_NONE,
                    HurtExtraType = HurtExtraType.HURT_NONE,
                    HurtSkillId = 0,
                    HurtType = HurtType.HURT_NORMAL,
                    HurtValue = (int)itemValue
                };
                hurtInfos.Add(info);
            }
            
        }
        // All entries, bounce and shared ones included, are broadcast together before any healing
        // is applied.
        BroatcastHurtInfo(hurtInfos);

        //统计攻击后的回血
        var recoverHpPercent = Trigger.GetRealProp(UnitPropType.RECOVERY_HP_PERCENT_ON_HURT);
        // A TriggerList of "0" means none. Otherwise the '#'-separated ids are parsed with
        // int.Parse, which throws on bad text, and each resolved command with ExcuteCMDId 1099
        // adds its Parameter2 to the heal percent.
        if (OPerationData.TriggerList != "0") {
            var monualTriggers = OPerationData.TriggerList.Split('#');
            foreach (var item in monualTriggers) {
                var targetId = int.Parse(item);
                var triggerExcuteCMDs = CommandLibrary.GetIntance().GetCommand(targetId);
                foreach (var tec in triggerExcuteCMDs) {
                    if(tec.OPerationData.ExcuteCMDId == 1099)
                    {
                        recoverHpPercent += tec.OPerationData.Parameter2;
                    }
                }
            }
        }
        // Healing is percent × realHurtValue plus flat RECOVERY_HP_VALUE_ON_HURT, truncated; e.g.
        // 0.1 × 500 + 20 = 70 HP for the trigger's owner. The flat part heals nothing unless the
        // percent is positive.
        if (recoverHpPercent > 0) {
            var recoverHpValue = Trigger.GetRealProp(UnitPropType.RECOVERY_HP_VALUE_ON_HURT);
            var addHp = (int)(recoverHpPercent * realHurtValue + recoverHpValue);
            if (addHp > 0) {
                Trigger.Owner.HealthComp.BeCured(addHp, Trigger, false);
            }
        }
    }
}
