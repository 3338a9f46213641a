/*
 * A skill of a unit: its config, its skill-editor row (clips, effects, bullets), its cooldown and trigger count, the
 * rules that pick the units it may start on (skill selector) and the units its commands hit (command selector).
 * Executing it plays its clips (SkillEditorProtocol.AnimationData, built by ConfigFiles); at each event time of a
 * step it shows the step's effects and, in the last step at the time of each bullet, runs its commands on the
 * command targets ("hits"; a skill without bullets hits once, at the first event time of its last step or, lacking
 * one, when its clips end).
 */
using System.Collections.Generic;
using UnityEngine;
using EnumLibrary;

public class BaseSkill
{
    protected Unit m_Owner;
    protected SkillConfig m_Config;
    protected SkillEditorProtocol m_SkillEditorConfig;
    protected TargetSelectorConfig m_SkillSelectorConfig;
    protected TargetSelectorConfig m_CmdSelectorConfig;
    protected TargetSelector m_SkillSelector;
    protected TargetSelector m_CmdSelector;
    protected List<Unit> m_Targets = new List<Unit>();
    protected List<Effect> m_Effects = new List<Effect>();
    protected float m_CurCD;
    protected bool m_IsActive;
    protected short m_TriggerCount;
    protected bool m_IsTriggerCountLimit;
    protected byte m_CurAnimationStep;

    private int m_SkillLevel;
    private int m_CommandIndex;
    private CardSkillInfo m_SkillGrowInfo;
    private bool m_IsPlaying;       // the skill's clips are playing (false for attach triggers)
    private bool m_CommandsDone;    // a skill without bullets has hit in this cast
    private float m_LastFreeTime = float.MaxValue;  // last event time run without clips

    public BaseSkill(SkillConfig conf, Unit owner)
    {
        m_Config = conf;
        m_Owner = owner;
        m_SkillLevel = conf.SkillLevel;
        m_SkillEditorConfig = FindSkillEditorConfig(conf);
        ChangeTargetSelector(FindSelectorConfig(conf.skillTargetSelector), FindSelectorConfig(conf.cmdTargetSelector));
        m_SkillGrowInfo = CreateSkillGrowInfo();

        m_CurCD = Mathf.Clamp(conf.initCD, 0, conf.cdTimeLength);
        m_IsActive = m_CurCD >= conf.cdTimeLength;
    }

    #region 属性
    public SkillConfig Config
    {
        get { return m_Config; }
    }

    public Unit Owner
    {
        get { return m_Owner; }
    }

    public SkillEditorProtocol SkillEditorConfig
    {
        get { return m_SkillEditorConfig; }
    }

    public Dictionary<string, string> ExtConfigs
    {
        get { return m_Config.extConfigs; }
    }

    public bool IsActive
    {
        get { return m_IsActive; }
    }

    // ext IsLastSkill: the skill of a dying unit (it dies when the skill ends)
    public bool IsLastSkill
    {
        get { return ExtFlag(SkillExtType.IsLastSkill); }
    }

    // ext IsReviveSkill: the skill brings the unit back
    public bool IsReviveSkill
    {
        get { return ExtFlag(SkillExtType.IsReviveSkill); }
    }

    public int SkillLevel
    {
        get { return m_SkillLevel; }
        set { m_SkillLevel = value; }
    }

    // 1 for the first hit of a cast, 2 for the second...
    public int CommandIndex
    {
        get { return m_CommandIndex; }
    }

    // the skill as the owner's card has it, with this battle's own copy of its commands
    public CardSkillInfo SkillGrowInfo
    {
        get { return m_SkillGrowInfo; }
    }

    protected virtual short TriggerCount
    {
        get { return m_TriggerCount; }
        set
        {
            m_TriggerCount = value;
            if (m_Config.triggerCount != 0 && m_TriggerCount >= m_Config.triggerCount)
            {
                m_IsTriggerCountLimit = true;
                m_IsActive = false;
            }
        }
    }

    // time filled towards the cooldown; the skill is active once it reaches cdTimeLength
    public virtual float CurCD
    {
        get { return m_CurCD; }
        set
        {
            if (m_IsTriggerCountLimit)
            {
                return;
            }
            m_CurCD = Mathf.Clamp(value, 0, m_Config.cdTimeLength);
            m_IsActive = m_CurCD >= m_Config.cdTimeLength;
        }
    }
    #endregion

    public virtual void UpdateX()
    {
        if (!m_IsTriggerCountLimit && !m_IsActive)
        {
            CurCD += Time.deltaTime;
        }
    }

    /// <summary>
    /// 1 = can start, 2 = not active (cooldown, trigger count), 3 = trigger condition or rate not met, 4 = no target.
    /// </summary>
    public int Check(params object[] pas)
    {
        if (m_Owner == null || !m_IsActive)
        {
            return 2;
        }
        if (!CheckTriggerCondition(pas))
        {
            return 3;
        }
        float rate = m_Config.GetBaseProperty(SkillAndBuffPropType.TRIGGER_RATE);
        if (rate < 10000 && Random.Range(0, 10000f) >= rate)
        {
            return 3;
        }
        if (m_SkillSelector != null)
        {
            List<Unit> found = m_SkillSelector.Select(m_SkillSelectorConfig, m_Owner.AttributeComp.Prop, m_Config, null);
            if (m_Owner.AiComp.FindTargets(found != null ? found : new List<Unit>(), this).Count == 0)
            {
                return 4;
            }
        }
        return 1;
    }

    // WhenEnterSomeState / WhenExitSomeState: triggerConfig lists the states ('#'); WhenHpDown: triggerConfig is the
    // HP share (0..1, or a percentage) at or under which the skill fires. Empty or "0" sets no condition.
    private bool CheckTriggerCondition(object[] pas)
    {
        string cond = m_Config.triggerConfig;
        if (string.IsNullOrEmpty(cond) || cond == "0")
        {
            return true;
        }
        switch (m_Config.triggerType)
        {
            case SkillTriggerType.WhenEnterSomeState:
            case SkillTriggerType.WhenExitSomeState:
                if (pas == null || pas.Length == 0 || !(pas[0] is UnitStateType))
                {
                    return false;
                }
                return SwitchUtil.Split2Int(cond, '#').Contains((int)(UnitStateType)pas[0]);
            case SkillTriggerType.WhenHpDown:
                float share;
                if (!float.TryParse(cond, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out share))
                {
                    return true;
                }
                if (share > 1)
                {
                    share /= 100f;
                }
                UnitPropData prop = m_Owner.AttributeComp.Prop;
                return prop.GetRealProp(UnitPropType.CUR_HP) <= prop.GetRealProp(UnitPropType.HP_MAX) * share;
        }
        return true;
    }

    public virtual void Execute()
    {
        OnExecute();
    }

    // Starts a cast: cuts off the cast in progress, counts it, finds the command targets, faces them, tells the AI,
    // and plays the clips (a skill without clips cuts nothing off, hits at once and ends).
    protected void OnExecute()
    {
        if (m_Owner == null)
        {
            return;
        }
        List<AnimationData> datas = m_SkillEditorConfig.AnimationData;
        if (datas.Count > 0)
        {
            m_Owner.BreakAction();
        }
        TriggerCount = (short)(TriggerCount + 1);
        if (m_Config.type == SkillType.SKILL_NORMAL_ATTACK)
        {
            m_Owner.StatistilcalComp.NorAtkCount++;
        }
        else
        {
            m_Owner.StatistilcalComp.SkillTriggerCount++;
        }
        m_CommandIndex = 0;
        m_CommandsDone = false;
        m_CurAnimationStep = 0;
        m_Effects.Clear();

        FindTargetsByCmd();
        if (m_Targets.Count > 0 && m_Targets[0] != m_Owner)
        {
            m_Owner.SteeringComp.FaceTo(m_Targets[0]);
        }
        m_Owner.AiComp.WhenSkillTrigger(this);

        if (datas.Count > 0)
        {
            m_IsPlaying = true;
            m_Owner.AnimationComp.Play(datas, AnimationStartCallBack, AnimationTimeEventCallBack);
        }
        else
        {
            m_IsPlaying = false;
            CurCD = 0;
            ShowStepEffects(0, -1);
            HitAll();
            Finish();
        }
    }

    // Start of each clip of the cast (UnitAnimationComponent).
    public virtual void AnimationStartCallBack(byte step)
    {
        m_CurAnimationStep = step;
    }

    // An event time of the current step (UnitAnimationComponent; attach triggers call it on their own clock, with
    // the clips not playing, and then every bullet and effect of the time counts whatever its step).
    public void AnimationTimeEventCallBack(float time)
    {
        if (m_Owner == null)
        {
            return;
        }
        int step = m_IsPlaying ? m_CurAnimationStep : 0;
        ShowStepEffects(step, time);

        List<BulletEditorConfigItem> bullets = m_SkillEditorConfig.BulletConfig;
        if (bullets.Count > 0)
        {
            bool playing = m_IsPlaying;
            for (int i = 0; i < bullets.Count && m_Owner != null && m_IsPlaying == playing; i++)
            {
                if ((!m_IsPlaying || step == LastStep) && SameTime(BulletTime(bullets[i]), time))
                {
                    Hit(bullets[i], i == bullets.Count - 1);
                }
            }
        }
        else if (m_IsPlaying)
        {
            if (step == LastStep && !m_CommandsDone)
            {
                m_CommandsDone = true;
                Hit(null, true);
            }
        }
        else
        {
            // without clips a skill without bullets hits at its first event time: once per run of rising times
            // (StepAttachSkillTrigger), at every call of the same time (IntervalAttachSkillTrigger)
            if (time <= FirstEventTime() && time <= m_LastFreeTime)
            {
                Hit(null, true);
            }
            m_LastFreeTime = time;
        }
    }

    // The cast's clips have ended (Unit.OnSkillEnd).
    public void Finish()
    {
        if (m_Owner == null)
        {
            return;
        }
        bool pending = m_IsPlaying && m_SkillEditorConfig.BulletConfig.Count == 0 && !m_CommandsDone;
        m_IsPlaying = false;
        if (pending)
        {
            m_CommandsDone = true;
            Hit(null, true);
        }
        m_Owner.AiComp.WhenSkillEnd(this);
    }

    // The cast is cut off (Unit.BreakSkill / BreakAction).
    public virtual void Break()
    {
        m_IsPlaying = false;
        m_Targets.Clear();
        if (m_Owner != null)
        {
            m_Owner.AiComp.WhenSkillEnd(this);
        }
    }

    /// <summary>
    /// The units the skill's commands would hit now (command selector, then the AI's choice); kept in m_Targets.
    /// Without a command selector the skill acts on its owner.
    /// </summary>
    public List<Unit> FindTargetsByCmd()
    {
        List<Unit> found = null;
        if (m_CmdSelector != null)
        {
            found = m_CmdSelector.Select(m_CmdSelectorConfig, m_Owner.AttributeComp.Prop, m_Config, null);
        }
        else
        {
            found = new List<Unit>();
            found.Add(m_Owner);
        }
        m_Targets = new List<Unit>(m_Owner.AiComp.FindTargets(found != null ? found : new List<Unit>(), this));
        return m_Targets;
    }

    /// <summary>
    /// Changes the cooldown by a share of its length (1 fills it, -0.3 takes back 30%).
    /// </summary>
    public void ChangeCdByPercent(float percent)
    {
        CurCD = CurCD + percent * m_Config.cdTimeLength;
    }

    public void ChangeTargetSelector(TargetSelectorConfig skillSel, TargetSelectorConfig cmdSel)
    {
        m_SkillSelectorConfig = skillSel;
        m_SkillSelector = skillSel != null ? Factory.CreateTargetSelector(skillSel.aOEType) : null;
        m_CmdSelectorConfig = cmdSel;
        m_CmdSelector = cmdSel != null ? Factory.CreateTargetSelector(cmdSel.aOEType) : null;
    }

    /// <summary>
    /// Runs the skill's hit commands (not those that take the skill itself) on the given units: used by AI models
    /// that hit on their own (LinePegTopModel).
    /// </summary>
    public void ExcuteAttackCommands(List<Unit> targets, BulletEditorConfigItem bullet)
    {
        if (m_Owner == null || targets.Count == 0)
        {
            return;
        }
        UnitPropData prop = m_Owner.AttributeComp.Prop;
        foreach (BaseCommand cmd in m_SkillGrowInfo.Commands)
        {
            if (!IsGrowCommand(cmd) && !TakesSkill(cmd))
            {
                cmd.ExcuteCMD(prop, new List<Unit>(targets), m_Config.id, bullet, false, false);
            }
        }
    }

    public void Destroy()
    {
        m_IsPlaying = false;
        m_Owner = null;
        m_Targets.Clear();
        m_Effects.Clear();
        m_SkillSelector = null;
        m_CmdSelector = null;
        m_SkillGrowInfo = null;
    }

    #region 命中
    // One hit: the command targets (found again when the config says so or when the old ones are gone), then the
    // commands. The bullet-family commands get (skill, bullet); the others (skill id, bullet, first hit, last hit),
    // unless the skill shoots: then its bullets carry them.
    private void Hit(BulletEditorConfigItem bullet, bool isEnd)
    {
        if (m_Owner == null)
        {
            return;
        }
        m_CommandIndex++;
        m_Targets.RemoveAll(delegate(Unit u) { return u == null || u.StateComp.GetEdgeDeadOrDeadState(); });
        if (m_Config.findTargetWhenExcuteCmd || m_Targets.Count == 0)
        {
            FindTargetsByCmd();
        }
        if (m_Targets.Count == 0)
        {
            if (m_IsPlaying && m_Config.breakSkillNoTarget)
            {
                m_Owner.BreakSkill();
            }
            return;
        }

        List<BaseCommand> cmds = m_SkillGrowInfo.Commands;
        bool shoots = false;
        foreach (BaseCommand cmd in cmds)
        {
            if (cmd is CommandShoot || cmd is CommandIntervalShoot)
            {
                shoots = true;
            }
        }
        UnitPropData prop = m_Owner.AttributeComp.Prop;
        BaseCommand[] list = cmds.ToArray();
        for (int i = 0; i < list.Length; i++)
        {
            BaseCommand cmd = list[i];
            if (IsGrowCommand(cmd))
            {
                continue;
            }
            if (TakesSkill(cmd))
            {
                cmd.ExcuteCMD(prop, new List<Unit>(m_Targets), this, bullet);
            }
            else if (!shoots)
            {
                cmd.ExcuteCMD(prop, new List<Unit>(m_Targets), m_Config.id, bullet, m_CommandIndex == 1, isEnd);
            }
            if (m_Owner == null)
            {
                return;
            }
        }
    }

    // every bullet of the skill once (a skill without clips)
    private void HitAll()
    {
        List<BulletEditorConfigItem> bullets = m_SkillEditorConfig.BulletConfig;
        if (bullets.Count == 0)
        {
            Hit(null, true);
            return;
        }
        for (int i = 0; i < bullets.Count && m_Owner != null; i++)
        {
            Hit(bullets[i], i == bullets.Count - 1);
        }
    }

    private static bool TakesSkill(BaseCommand cmd)
    {
        return cmd is CommandShoot || cmd is CommandIntervalShoot || cmd is CommandLinePegTopModel
            || cmd is CommandAddHalo || cmd is CommandAddSceneElement;
    }

    // commands run on the skill's config when the skill is built (SkillConfig.InitSkillGrow), not on a hit
    private static bool IsGrowCommand(BaseCommand cmd)
    {
        return cmd is CommandSkillGrow || cmd is CommandSpecialHurtForCareer;
    }

    // the effects of a step whose delay is the time (time < 0: all of them)
    private void ShowStepEffects(int step, float time)
    {
        List<SkillStepItem> steps = m_SkillEditorConfig.ConfigList;
        if (step >= steps.Count || steps[step].EffectList == null)
        {
            return;
        }
        int targetUid = m_Targets.Count > 0 && m_Targets[0] != null ? m_Targets[0].UID : 0;
        foreach (EffectEditorConfigItem effect in steps[step].EffectList)
        {
            if (time < 0 || SameTime(effect.DelayTime, time))
            {
                EffectManager.GetInstance().ShowEffect(effect, m_Owner, targetUid, OnEffectLoaded);
            }
        }
    }

    private void OnEffectLoaded(Effect effect)
    {
        m_Effects.Add(effect);
    }

    private int LastStep
    {
        get { return Mathf.Max(0, m_SkillEditorConfig.AnimationData.Count - 1); }
    }

    // a melee "bullet" (id 1) hits at its explode delay, a missile leaves at its show time
    private static float BulletTime(BulletEditorConfigItem bullet)
    {
        return bullet.BulletId == 1 ? bullet.ExploreDelayTime : bullet.BulletShowTime;
    }

    private static bool SameTime(float a, float b)
    {
        return Mathf.Abs(a - b) < 0.0001f;
    }

    // the first event time of step 0 (attach triggers, which run the event times without clips)
    private float FirstEventTime()
    {
        List<AnimationData> datas = m_SkillEditorConfig.AnimationData;
        if (datas.Count > 0 && datas[0].EventTime.Count > 0)
        {
            float min = datas[0].EventTime[0];
            foreach (float t in datas[0].EventTime)
            {
                min = Mathf.Min(min, t);
            }
            return min;
        }
        return 0;
    }
    #endregion

    #region 构建
    private bool ExtFlag(string key)
    {
        string value;
        if (m_Config.extConfigs == null || !m_Config.extConfigs.TryGetValue(key, out value))
        {
            return false;
        }
        value = value.Trim();
        return value != "0" && !value.Equals("false", System.StringComparison.OrdinalIgnoreCase);
    }

    private static TargetSelectorConfig FindSelectorConfig(int id)
    {
        TargetSelectorConfig config;
        return TargetSelectorConfig.dic.TryGetValue(id, out config) ? config : null;
    }

    // The card's own skill, cloned with commands bound to this unit; a skill the card lacks (attach skills) gets
    // fresh commands of its operation id.
    private CardSkillInfo CreateSkillGrowInfo()
    {
        UnitPropData prop = m_Owner.AttributeComp.Prop;
        if (prop.CardInfo != null && prop.CardInfo.CardSkillInfo != null)
        {
            foreach (CardSkillInfo info in prop.CardInfo.CardSkillInfo)
            {
                if (info.SkillId == m_Config.id && GameData.Instance.SkillDictionary.ContainsKey(info.SkillId))
                {
                    CardSkillInfo clone = info.Clone(prop);
                    clone.SkillLevel = m_SkillLevel;
                    return clone;
                }
            }
        }
        CardSkillInfo own = new CardSkillInfo();
        own.SkillId = m_Config.id;
        own.SkillName = m_Config.name;
        own.SkillLevel = m_SkillLevel;
        own.SkillType = m_Config.type;
        own.IsActive = true;
        own.SkillOwner = prop.CardInfo;
        own.Commands = CommandLibrary.GetIntance().GetCommand(m_Config.excuteId);
        foreach (BaseCommand cmd in own.Commands)
        {
            cmd.CommandLevel = m_SkillLevel;
            cmd.UnitData = prop;
        }
        return own;
    }

    // The skill-editor row of the skill (actionDataId, else the skill id); a skill without one plays no clips.
    private static SkillEditorProtocol FindSkillEditorConfig(SkillConfig conf)
    {
        SkillEditorProtocol sep;
        Dictionary<int, SkillEditorProtocol> dic = GameData.Instance.SkillEditorDictionary;
        if (!dic.TryGetValue(conf.actionDataId, out sep) && !dic.TryGetValue(conf.id, out sep))
        {
            sep = new SkillEditorProtocol();
        }
        if (sep.ConfigList == null)
        {
            sep.ConfigList = new List<SkillStepItem>();
        }
        if (sep.BulletConfig == null)
        {
            sep.BulletConfig = new List<BulletEditorConfigItem>();
        }
        if (sep.ShakeConfig == null)
        {
            sep.ShakeConfig = new List<ShakeEditorConfigItem>();
        }
        if (sep.AnimationData == null)
        {
            sep.AnimationData = new List<AnimationData>();
        }
        return sep;
    }
    #endregion
}
