/*
 * Makes the battle's run-time objects: target selectors by AOE type, buffs, bullets (with their motor and display
 * effect), halos and area buffs (AreaBuffObject), and attached skill triggers.
 */
using System.Collections.Generic;
using UnityEngine;

public static class Factory
{
    public static TargetSelector CreateTargetSelector(AOEType type)
    {
        switch (type)
        {
            case AOEType.Single:
                return new SingleSelector();
            case AOEType.Circle:
                return new CircleSelector();
            case AOEType.Sector:
                return new SectorSelector();
            case AOEType.Rectangle:
                return new RectangleSelector();
            case AOEType.All:
                return new AllSelector();
        }
        Debug.LogError("Factory: no target selector for AOE type " + type);
        return new AllSelector();
    }

    /// <summary>
    /// A buff on owner, cast by the unit triggerId, initialised (commands levelled, states and effects applied).
    /// </summary>
    public static Buff CreateBuff(BuffConfig config, Unit owner, int triggerId, int level, float timeGrow)
    {
        Buff buff = new Buff(owner, config, level, timeGrow);
        buff.TriggerId = triggerId;
        buff.Init();
        return buff;
    }

    /// <summary>
    /// Fires one bullet of the skill from the trigger at target. The skill's Ext picks the kind: a bounce selector id
    /// makes a BounceBullet, a BulletLifeTime a RunThroughBullet flying straight, else a TargetBullet (arcing when the
    /// bullet's ExtParams say Motor=Gravity). On impact it runs the skill's own commands, less the ones that launch
    /// bullets, areas or grow the skill.
    /// </summary>
    public static void CreateBullet(BulletEditorConfigItem bulletConfig, UnitPropData trigger, Unit target, BaseSkill skill, TargetSelectorConfig selectorConfig)
    {
        Unit owner = trigger.Owner;
        Dictionary<string, string> ext = skill.ExtConfigs;
        EffectEditorConfigItem display = CopyEffect(bulletConfig.BulletAttackEffect);
        Transform anchor = owner.GetAnchorByID(display.Part);
        Vector3 begin = anchor.position + new Vector3(display.x, display.y, display.z);
        List<BaseCommand> cmds = GetImpactCommands(skill);

        ShowDisplay(display, anchor.position, owner.transform.rotation.eulerAngles, delegate (Effect effect)
        {
            GameObject go = effect.gameObject;
            BaseBullet bullet;
            BulletMotor motor;
            object[] pas;
            object motorPas;
            if (ext.ContainsKey(SkillExtType.BounceTargetSelectorId))
            {
                bullet = go.AddComponent<BounceBullet>();
                motor = go.AddComponent<FollowBulletMotor>();
                motorPas = target.transform;
                float damping = 1 - skill.Config.GetBaseProperty(SkillAndBuffPropType.BOUNCE_DAMPING) / 10000f;
                pas = new object[] { target, int.Parse(ext[SkillExtType.BounceTargetSelectorId]),
                    (int)skill.Config.GetBaseProperty(SkillAndBuffPropType.BOUNCE_COUNT), damping };
            }
            else if (ext.ContainsKey(SkillExtType.BulletLifeTime))
            {
                bullet = go.AddComponent<RunThroughBullet>();
                motor = go.AddComponent<LinearMotor>();
                Vector3 dir = target.transform.position - begin;
                dir.y = 0;
                motorPas = dir.sqrMagnitude > 0 ? Quaternion.LookRotation(dir) : owner.transform.rotation;
                pas = new object[] { float.Parse(ext[SkillExtType.BulletLifeTime], System.Globalization.CultureInfo.InvariantCulture) };
            }
            else
            {
                bullet = go.AddComponent<TargetBullet>();
                string motorName;
                SwitchUtil.ExtConfigAnalysis(bulletConfig.ExtParams).TryGetValue("Motor", out motorName);
                motor = motorName == "Gravity" ? (BulletMotor)go.AddComponent<GravityMotor>() : go.AddComponent<FollowBulletMotor>();
                motorPas = target.transform;
                pas = new object[] { target };
            }
            motor.Init(begin, bulletConfig.FlySpeed, motorPas);
            bullet.SetMotor(motor);
            bullet.Init(effect, trigger, skill, cmds, selectorConfig, bulletConfig.BulletExploreEffect, pas);
            BulletManager.GetInstance().Add(bullet);
        });
    }

    /// <summary>
    /// A halo: an area buff carried by the trigger's unit, giving buffId every interval to the units its selector
    /// picks around it, for as long as it lives.
    /// </summary>
    public static void CreateHalo(UnitPropData trigger, BaseSkill skill, TargetSelectorConfig selectorConfig, float interval, int buffId)
    {
        AreaBuffObject halo = trigger.Owner.gameObject.AddComponent<AreaBuffObject>();
        halo.Init(trigger, skill.Config, selectorConfig, interval, buffId, null, 0, skill.SkillLevel);
        AreaBuffObjectManager.GetInstance().AddHalo(halo);
    }

    /// <summary>
    /// An area buff left in the scene where the bullet's attack effect shows (an anchor of the trigger's unit or a
    /// point of the screen), giving buffId every interval to the units its selector picks there, for lifeTime seconds
    /// (0 = for ever).
    /// </summary>
    public static void CreateAreaBuff(UnitPropData trigger, BaseSkill skill, BulletEditorConfigItem bulletConfig, TargetSelectorConfig selectorConfig, float interval, int buffId, float lifeTime)
    {
        Unit owner = trigger.Owner;
        EffectEditorConfigItem display = CopyEffect(bulletConfig.BulletAttackEffect);
        Vector3 rot = Vector3.zero;
        Vector3 pos;
        if (display.Part < (int)ModelAnchorID.SCREEN_CENTER)
        {
            Transform anchor = owner.GetAnchorByID(display.Part);
            pos = anchor.position;
            rot = anchor.rotation.eulerAngles;
        }
        else
        {
            Vector4 limit = BattleApp.MovingLimit;
            float x = (limit.z + limit.w) * 0.5f, z = (limit.y + limit.x) * 0.5f, quarter = (limit.w - limit.z) * 0.25f;
            switch ((ModelAnchorID)display.Part)
            {
                case ModelAnchorID.SCREEN_CENTER_TOP: pos = new Vector3(x, 2, z); break;
                case ModelAnchorID.SCREEN_CENTER_BOTTOM: pos = new Vector3(x, 0, limit.x); break;
                case ModelAnchorID.SCREEN_LEFT: pos = new Vector3(x - quarter, 0, z); break;
                case ModelAnchorID.SCREEN_RIGHT: pos = new Vector3(x + quarter, 0, z); break;
                default: pos = new Vector3(x, 0, z); break;
            }
        }
        ShowDisplay(display, pos, rot, delegate (Effect effect)
        {
            AreaBuffObject area = effect.gameObject.AddComponent<AreaBuffObject>();
            area.Init(trigger, skill.Config, selectorConfig, interval, buffId, effect, lifeTime, skill.SkillLevel);
            AreaBuffObjectManager.GetInstance().AddAreaBuff(area);
        });
    }

    /// <summary>
    /// Attaches the skill skillId (at level) to owner for lifeTime seconds: type 1 fires it at its skill-editor event
    /// times (StepAttachSkillTrigger); otherwise it fires frequency times, evenly spread (IntervalAttachSkillTrigger).
    /// </summary>
    public static void CreateAttachSkillTrigger(int skillId, Unit owner, float lifeTime, int type, float frequency, int level)
    {
        SkillConfig config = SkillConfig.GetSkillConfig(skillId, level);
        AttachSkillTrigger trigger;
        if (type == 1)
        {
            trigger = owner.gameObject.AddComponent<StepAttachSkillTrigger>();
            trigger.Init(config, owner, lifeTime, level);
        }
        else
        {
            trigger = owner.gameObject.AddComponent<IntervalAttachSkillTrigger>();
            float interval = frequency > 0 ? lifeTime / frequency : lifeTime;
            trigger.Init(config, owner, lifeTime, interval, level);
        }
        owner.AttachSkillTriggers.Add(trigger);
    }

    // The skill's commands that act where a bullet lands: all but those that take the skill (launchers of bullets and
    // areas) and those that grow its config.
    private static List<BaseCommand> GetImpactCommands(BaseSkill skill)
    {
        List<BaseCommand> result = new List<BaseCommand>();
        foreach (BaseCommand cmd in skill.SkillGrowInfo.Commands)
        {
            if (!(cmd is CommandShoot || cmd is CommandIntervalShoot || cmd is CommandLinePegTopModel || cmd is CommandAddHalo
                || cmd is CommandAddSceneElement || cmd is CommandSkillGrow || cmd is CommandSpecialHurtForCareer))
            {
                result.Add(cmd);
            }
        }
        return result;
    }

    // A copy that lives until its owner removes it, placed in world space.
    private static EffectEditorConfigItem CopyEffect(EffectEditorConfigItem source)
    {
        EffectEditorConfigItem copy = new EffectEditorConfigItem();
        copy.EffectName = source.EffectName;
        copy.LifeTime = float.MaxValue;
        copy.x = source.x;
        copy.y = source.y;
        copy.z = source.z;
        copy.ScaleX = source.ScaleX;
        copy.ScaleY = source.ScaleY;
        copy.ScaleZ = source.ScaleZ;
        copy.ScaleW = source.ScaleW;
        copy.RotationX = source.RotationX;
        copy.RotationY = source.RotationY;
        copy.RotationZ = source.RotationZ;
        copy.Part = source.Part;
        copy.SoundName = source.SoundName;
        copy.IsReverse = source.IsReverse;
        copy.ShowAreaType = 1;
        return copy;
    }

    // Shows the effect at pos (plus its offsets); an effect without art gets a bare object in its place, so that the
    // bullet or area still has a transform to live on.
    private static void ShowDisplay(EffectEditorConfigItem config, Vector3 pos, Vector3 rot, EffectManager.OnEffectLoaded onLoaded)
    {
        if (!string.IsNullOrEmpty(config.EffectName) && config.EffectName.Trim().Length > 0 && config.EffectName != "EmptyEffect")
        {
            EffectManager.GetInstance().ShowEffect(config, pos, rot, 0, onLoaded);
            return;
        }
        GameObject go = new GameObject("EmptyEffect");
        go.transform.position = pos + new Vector3(config.x, config.y, config.z);
        go.transform.rotation = Quaternion.Euler(rot + new Vector3(config.RotationX, config.RotationY, config.RotationZ));
        Effect effect = go.AddComponent<Effect>();
        effect.Init(config, EffectManager.WORLD);
        EffectManager.GetInstance().Add(EffectManager.WORLD, effect);
        onLoaded(effect);
    }

    // Every unit of the selector's target type (AOEType.All), less the exceptions and those the skill may not touch.
    private class AllSelector : TargetSelector
    {
        public override List<Unit> Select(TargetSelectorConfig config, UnitPropData ownerData, SkillConfig skillConfig, List<Unit> exception)
        {
            bool isRet = false;
            List<Unit> targets = AssistTool.GetUnitsByTargetType(config.targetType, ownerData, ref isRet);
            if (isRet)
            {
                return targets;
            }
            targets = ExceptionBySkill(Exception(targets, exception), skillConfig, ownerData);
            if (config.AOEMaxCount != 0 && targets.Count > config.AOEMaxCount)
            {
                targets.RemoveRange(config.AOEMaxCount, targets.Count - config.AOEMaxCount);
            }
            return targets;
        }

        public override List<Unit> Select(TargetSelectorConfig config, UnitPropData ownerData, SkillConfig skillConfig, Vector2 position, List<Unit> exception)
        {
            return Select(config, ownerData, skillConfig, exception);
        }
    }
}
