/*
 * MonoBehaviour that applies broadcast battle results to units. In Start it subscribes to the
 * static hurt and cure events of BaseCommand and to BattleBuffManager's property updates, and
 * OnDestroy removes them. Each batch entry is handled on its own. Hurt entries change HP through
 * HealthComp, inform the AI and state components, and show popups, effects and shader tints. Cure
 * and property entries heal, damage or change a stat on the unit found by id.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 战斗中自的事件管理，比如技能发动，角色死亡，状态改变等
/// </summary>
public class BattleInfoManager : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
        // The events are static and outlive this object, so the matching removals in OnDestroy are
        // needed.
        BaseCommand.GameHurtInfoBroatCast += ReceivePlayerHurtInfo;
        BaseCommand.GameCureBroatCast += ReceivePlayerCureInfo;
        BattleBuffManager.GetInstance().GameUpdatePlayerProperty += ReceiveUpdatePlayerPropertyInfo;
    }

    private void ReceivePlayerHurtInfo(List<BaseCommand.HurtInfo> Info)
    {
        foreach (BaseCommand.HurtInfo v in Info)
        {
            // Skips null targets, dying or dead targets, and invincible targets.
            if (v.Target != null && !v.Target.StateComp.GetEdgeDeadOrDeadState() && !v.Target.BuffComp.IsInvincible())
            {
                switch (v.HurtType)
                {
                    case BaseCommand.HurtType.HURT_NORMAL:
                        {
                            // When HarmfulSkillEnable is false, no damage is applied, but the
                            // block and bullet effects below still show.
                            if (v.Target.StateComp.CurState.HarmfulSkillEnable)
                            {
                                v.Target.HealthComp.BeHurted(v.HurtValue, v.Attacker, v.HurtType, null);
                                // If the hit killed the target, the AI, crit, tint, block and
                                // bullet steps are skipped.
                                if (v.Target == null || v.Target.StateComp.GetEdgeDeadOrDeadState()) continue;
                                v.Target.AiComp.WhenDamage(v, v.Attacker);
                                v.Target.StateComp.WhenBeHurt(v, v.Attacker);
                                if (v.HurtExtraType == BaseCommand.HurtExtraType.HURT_CRIT)
                                {
                                    BattleUIManager.Instance.ShowCrit(v.HurtValue, v.Target.GetPosition(), false, v.Attacker.InitSide);
                                    EffectManager.GetInstance().ShowGeneralEffect(v.Target, EffectManager.EFFECT_CRIT, 0, null);
                                }

                                if ((v.ActionType == BaseCommand.HurtActionType.ACTION_FALL || v.ActionType == BaseCommand.HurtActionType.ACTION_FLY || v.ActionType == BaseCommand.HurtActionType.ACTION_REPEL)
                                    && v.Target.BuffComp.IsUnderPerpetualBaTi)
                                {
                                    v.Target.ShaderComp.PingPongColorGradient(new Color(0f, 0f, 0f), new Color(1f, 1f, 0f), Color.yellow, Color.green, 0.1f, 0.4f);
                                }
                                else
                                {
                                    v.Target.ShaderComp.ChangeColor(new Color(0.2f, 0.2f, 0.2f, 0f), 0.2f);
                                }
                            }

                            if (v.Target.StateComp.CurState.State == UnitStateType.Block)
                            {
                                EffectManager.GetInstance().ShowGeneralEffect(v.Target, EffectManager.EFFECT_BLOCK, 0, null);
                            }

                            if (v.HurtBullet != null)
                            {
                                EffectManager.GetInstance().ShowEffect(v.HurtBullet.BulletExploreEffect, v.Target);
                            }
                        }
                        break;
                    case BaseCommand.HurtType.HURT_SKILL:
                        {
                            // Looked up before the enable check. The Dictionary indexer throws
                            // KeyNotFoundException for an unknown id.
                            SkillConfig t_SkillInfo = SkillConfig.dic[v.HurtSkillId];
                            if (v.Target.StateComp.CurState.HarmfulSkillEnable)
                            {
                                // The combo counter counts only active-skill hits from a Left-side
                                // attacker.
                                if (t_SkillInfo.type == EnumLibrary.SkillType.SKILL_ACTIVE && v.Attacker.InitSide == UnitSideType.Left)
                                {
                                    BattleUIManager.Instance.ShowCombo(v.HurtValue);
                                }

                                v.Target.HealthComp.BeHurted(v.HurtValue, v.Attacker, v.HurtType, t_SkillInfo);
                                if (v.Target == null || v.Target.StateComp.GetEdgeDeadOrDeadState()) continue;
                                v.Target.AiComp.WhenDamage(v, v.Attacker);
                                v.Target.StateComp.WhenBeHurt(v, v.Attacker);

                                if (v.HurtExtraType == BaseCommand.HurtExtraType.HURT_CRIT)
                                {
                                    if (t_SkillInfo.type == EnumLibrary.SkillType.SKILL_ACTIVE)
                                    {
                                        BattleUIManager.Instance.ShowCrit(v.HurtValue, v.Target.GetPosition(), true, v.Attacker.InitSide);
                                    }
                                    else
                                    {
                                        BattleUIManager.Instance.ShowCrit(v.HurtValue, v.Target.GetPosition(), false, v.Attacker.InitSide);
                                    }

                                    EffectManager.GetInstance().ShowGeneralEffect(v.Target, EffectManager.EFFECT_CRIT, 0, null);
                                }

                                if ((v.ActionType == BaseCommand.HurtActionType.ACTION_FALL || v.ActionType == BaseCommand.HurtActionType.ACTION_FLY || v.ActionType == BaseCommand.HurtActionType.ACTION_REPEL)
                                    && v.Target.BuffComp.IsUnderPerpetualBaTi)
                                {
                                    v.Target.ShaderComp.PingPongColorGradient(new Color(0f, 0f, 0f), new Color(1f, 1f, 0f), Color.yellow, Color.green, 0.1f, 0.4f);
                                }
                                else
                                {
                                    v.Target.ShaderComp.ChangeColor(new Color(0.2f, 0.2f, 0.2f, 0f), 0.2f);
                                }
                            }
                            if (v.Target.StateComp.CurState.State == UnitStateType.Block)
                            {
                                EffectManager.GetInstance().ShowGeneralEffect(v.Target, EffectManager.EFFECT_BLOCK, 0, null);
                            }

                            if (v.HurtBullet != null)
                            {
                                EffectManager.GetInstance().ShowEffect(v.HurtBullet.BulletExploreEffect, v.Target);
                            }
                        }
                        break;
                    case BaseCommand.HurtType.HURT_BUFF:
                        // Buff damage is gated by HotBuffEnable and shows no effect.
                        if (v.Target.StateComp.CurState.HotBuffEnable)
                        {
                            v.Target.HealthComp.BeHurted(v.HurtValue, v.Attacker, v.HurtType, null);
                        }
                        break;
                    case BaseCommand.HurtType.HURT_BOUNCE:
                        // Bounce damage also needs a target that can be targeted.
                        if (v.Target.StateComp.CurState.HarmfulSkillEnable && !v.Target.StateComp.NotBeTarget)
                        {
                            EffectManager.GetInstance().ShowGeneralEffect(v.Target, EffectManager.EFFECT_HURT_BOUNCE, 0, null);
                            v.Target.HealthComp.BeHurted(v.HurtValue, v.Attacker, v.HurtType, null);
                        }
                        break;
                    // Only notifies the state component, and HP is untouched.
                    case BaseCommand.HurtType.HURT_NONE:
                        {
                            v.Target.StateComp.WhenBeHurt(v, v.Attacker);
                        }
                        break;
                }
            }

        }
    }

    private void ReceivePlayerCureInfo(List<BaseCommand.CureInfo> Info)
    {
        BaseCommand.CureInfo t_CureInfo;
        int t_Count = Info.Count;
        for (int i = 0; i < t_Count; i++)
        {
            t_CureInfo = Info[i];
            // CureId is the healed unit's UID. Trigger may be null if GetData finds nothing.
            Unit Target = UnitManager.GetInstance().GetUnitByUID(t_CureInfo.CureId);
            if (Target != null && !Target.StateComp.GetEdgeDeadOrDeadState())
            {
                UnitPropData Trigger = UnitManager.GetInstance().GetData(t_CureInfo.TriggerId);
                if (t_CureInfo.CureBullet != null)
                {
                    EffectManager.GetInstance().ShowEffect(t_CureInfo.CureBullet.BulletExploreEffect, Target);
                }
                Target.HealthComp.BeCured(t_CureInfo.CureValue, Trigger);
            }
        }
    }

    private void ReceiveUpdatePlayerPropertyInfo(List<BattleDataStructLib.PropertyUpdateInfo> Info)
    {
        Unit Target = null;
        UnitPropData Trigger = null;

        foreach (BattleDataStructLib.PropertyUpdateInfo UpdateInfo in Info)
        {
            Target = UnitManager.GetInstance().GetUnitByUID(UpdateInfo.PlayerId);
            if (Target == null) continue;
            Trigger = UnitManager.GetInstance().GetData(UpdateInfo.TriggerId);
            if (UpdateInfo.PropertyType == UnitPropType.CUR_HP)
            {
                // Only a positive value heals. Zero or negative is applied as HURT_BUFF damage.
                if (UpdateInfo.Value > 0)
                {
                    Target.HealthComp.BeCured((int)UpdateInfo.Value, Trigger);
                }
                else
                {
                    // Casts before negating: -30.7 becomes -30, so 30 damage.
                    Target.HealthComp.BeHurted(-(int)UpdateInfo.Value, Trigger, BaseCommand.HurtType.HURT_BUFF, null);
                }
            }
            else
            {
                // Any other property changes by the value cast to int, tagged with buffId.
                Target.AttributeComp.Prop.ChangePropertyValue(UpdateInfo.PropertyType, (int)UpdateInfo.Value, UpdateInfo.buffId);
            }
        }
    }

	void OnDestroy () 
    {
        BaseCommand.GameHurtInfoBroatCast -= ReceivePlayerHurtInfo;
        BaseCommand.GameCureBroatCast -= ReceivePlayerCureInfo;
        BattleBuffManager.GetInstance().GameUpdatePlayerProperty -= ReceiveUpdatePlayerPropertyInfo;
	}
}
