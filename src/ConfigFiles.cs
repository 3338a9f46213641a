/*
 * Runs once the static data tables are parsed (GameApp.LoadExcelData): builds the configs derived from them
 * (tutorial steps and dialogues, global values, skills, buffs, units, target selectors, the command index) and
 * fills the skill-editor fields that are not table columns. A config that fails is logged; the others still load.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public static class ConfigFiles
{
    public static void Load()
    {
        Run("StepConfig", StepConfig.Load);
        Run("StepGroupConfig", StepGroupConfig.Load);
        Run("DialogueConfig", DialogueConfig.Load);
        Run("GlobalConfig", GlobalConfig.Load);
        Run("SkillEditor", LoadSkillEditor);
        Run("SkillConfig", SkillConfig.Load);
        Run("BuffConfig", BuffConfig.Load);
        Run("UnitConfig", UnitConfig.Load);
        Run("TargetSelectorConfig", TargetSelectorConfig.Load);
        Run("CommandLibrary", CommandLibrary.GetIntance().Load);
    }

    private static void Run(string name, Action load)
    {
        try
        {
            load();
        }
        catch (Exception e)
        {
            Debug.LogError("ConfigFiles: " + name + " failed: " + e);
        }
    }

    // For every skill-editor entry: the effects' sound, placement and mirroring from their ExtParams, the bullets'
    // attack and explode effects from their columns, and the animation list the skill plays.
    private static void LoadSkillEditor()
    {
        foreach (SkillEditorProtocol editor in GameData.Instance.SkillEditorDictionary.Values)
        {
            List<SkillStepItem> steps = editor.ConfigList ?? new List<SkillStepItem>();
            List<BulletEditorConfigItem> bullets = editor.BulletConfig ?? new List<BulletEditorConfigItem>();
            List<ShakeEditorConfigItem> shakes = editor.ShakeConfig ?? new List<ShakeEditorConfigItem>();
            foreach (SkillStepItem step in steps)
            {
                if (step.EffectList == null)
                {
                    step.EffectList = new List<EffectEditorConfigItem>();
                }
                foreach (EffectEditorConfigItem effect in step.EffectList)
                {
                    ReadEffectExt(effect);
                }
            }
            foreach (BulletEditorConfigItem bullet in bullets)
            {
                bullet.BulletAttackEffect = MakeEffect(bullet.BulletResName, 0, bullet.AttackEffectLastTime, bullet.AttackTargetPosition,
                    bullet.AttackX, bullet.AttackY, bullet.AttackZ, bullet.AttackScaleX, bullet.AttackScaleY, bullet.AttackScaleZ, bullet.AttackScaleW,
                    bullet.AttackRotationX, bullet.AttackRotationY, bullet.AttackRotationZ, bullet.AttackSoundName);
                bullet.BulletExploreEffect = MakeEffect(bullet.ExploreRes, bullet.ExploreDelayTime, bullet.ExploreLastTime, bullet.HurtPosition,
                    bullet.ExploreX, bullet.ExploreY, bullet.ExploreZ, bullet.ExploreScaleX, bullet.ExploreScaleY, bullet.ExploreScaleZ, bullet.ExploreScaleW,
                    bullet.ExploreRotationX, bullet.ExploreRotationY, bullet.ExploreRotationZ, bullet.ExploreSoundName);
            }
            editor.AnimationData = MakeAnimationData(editor, steps, bullets, shakes);
        }
    }

    // Keys SoundName, ShowAreaType (0 = on the anchor, else placed in the world) and IsReverse (1/true = mirrored with
    // its owner) of an effect's ExtParams.
    private static void ReadEffectExt(EffectEditorConfigItem effect)
    {
        Dictionary<string, string> ext = SwitchUtil.ExtConfigAnalysis(effect.ExtParams);
        string value;
        if (ext.TryGetValue("SoundName", out value) && value.Length > 0)
        {
            effect.SoundName = value;
        }
        int area;
        if (ext.TryGetValue("ShowAreaType", out value) && int.TryParse(value, out area))
        {
            effect.ShowAreaType = area;
        }
        if (ext.TryGetValue("IsReverse", out value))
        {
            effect.IsReverse = value == "1" || value.ToLower() == "true";
        }
    }

    private static EffectEditorConfigItem MakeEffect(string name, float delay, float lifeTime, int part, float x, float y, float z,
        float scaleX, float scaleY, float scaleZ, float scaleW, float rotX, float rotY, float rotZ, string sound)
    {
        EffectEditorConfigItem effect = new EffectEditorConfigItem();
        effect.EffectName = string.IsNullOrEmpty(name) ? "EmptyEffect" : name;
        effect.DelayTime = delay;
        effect.LifeTime = lifeTime;
        effect.Part = part;
        effect.x = x;
        effect.y = y;
        effect.z = z;
        effect.ScaleX = scaleX;
        effect.ScaleY = scaleY;
        effect.ScaleZ = scaleZ;
        effect.ScaleW = scaleW;
        effect.RotationX = rotX;
        effect.RotationY = rotY;
        effect.RotationZ = rotZ;
        effect.SoundName = string.IsNullOrEmpty(sound) ? "EmptySound" : sound;
        return effect;
    }

    // One clip per step, named ActionName + SkillStep (skill0, skill1 ... / attack0), lasting LastTime, with one speed
    // segment when SlowEndTime is set (ActionDelayTime → SlowEndTime at PlayFrameFactor, changed by SpeedAccelerate).
    // A step's event times are its effects' delays and its shakes' start times; the bullets' show times (explode delay
    // for the melee bullet, id 1) belong to the last step.
    private static List<AnimationData> MakeAnimationData(SkillEditorProtocol editor, List<SkillStepItem> steps,
        List<BulletEditorConfigItem> bullets, List<ShakeEditorConfigItem> shakes)
    {
        List<AnimationData> result = new List<AnimationData>();
        for (int i = 0; i < steps.Count; i++)
        {
            SkillStepItem step = steps[i];
            List<SpeedData> speeds = new List<SpeedData>();
            if (step.SlowEndTime > 0)
            {
                speeds.Add(new SpeedData(step.ActionDelayTime, step.PlayFrameFactor, step.SpeedAccelerate, step.SlowEndTime));
            }
            List<float> events = new List<float>();
            foreach (EffectEditorConfigItem effect in step.EffectList)
            {
                AddTime(events, effect.DelayTime);
            }
            foreach (ShakeEditorConfigItem shake in shakes)
            {
                if (shake.ActionStep == step.SkillStep)
                {
                    AddTime(events, shake.StartShakeTime);
                }
            }
            if (i == steps.Count - 1)
            {
                foreach (BulletEditorConfigItem bullet in bullets)
                {
                    AddTime(events, bullet.BulletId == 1 ? bullet.ExploreDelayTime : bullet.BulletShowTime);
                }
            }
            events.Sort();
            string clip = editor.ActionName + step.SkillStep;
            AnimationData data = new AnimationData(AnimationName.AnimationString2Enum(clip), step.LastTime, speeds, events);
            data.Name = clip;
            result.Add(data);
        }
        return result;
    }

    private static void AddTime(List<float> times, float time)
    {
        if (!times.Contains(time))
        {
            times.Add(time);
        }
    }
}
