/*
 * One row of the skills table (SkillInfoItem) as the battle uses it: typed columns, the Ext column as key/value pairs,
 * the skill's level and the values that skill-grow commands change (GetBaseProperty/SetBaseProperty). dic holds one
 * template per skill id; GetSkillConfig hands out a copy, since a unit changes its own copy.
 */
using System.Collections.Generic;
using EnumLibrary;

public class SkillConfig
{
    public static Dictionary<int, SkillConfig> dic = new Dictionary<int, SkillConfig>();

    public static void Load()
    {
        dic.Clear();
        foreach (SkillInfoItem item in GameData.Instance.SkillDictionary.Values)
        {
            SkillConfig config = new SkillConfig();
            config.id = item.SkillId;
            config.name = item.SkillName;
            config.type = (SkillType)item.SkillType;
            config.priority = item.SkillPriority;
            config.actionDataId = item.ActionDataId;
            config.excuteId = item.ExcuteId;
            config.isHelpful = item.IsHelpful;
            config.skillTriggerTimingType = (SkillCheckTimingType)item.CheckTiming;
            config.triggerType = (SkillTriggerType)item.TriggerType;
            config.triggerConfig = item.TriggerConfig;
            config.triggerCount = item.TriggerCount;
            config.initCD = item.InitCD;
            config.cdTimeLength = item.SkillCD;
            config.skillTargetSelector = item.SkillTargetSelector;
            config.cmdTargetSelector = item.CmdTargetSelector;
            config.directivity = item.Directivity;
            config.findTargetWhenExcuteCmd = item.FindTargetWhenExcuteCmd;
            config.breakSkillNoTarget = item.BreakSkillNoTarget;
            config.isBaTi = item.IsBaTi;
            config.extConfigs = SwitchUtil.ExtConfigAnalysis(item.Ext);
            config.InitBaseProperties();
            dic.Add(config.id, config);
        }
    }

    /// <summary>
    /// A copy of the skill's template at the given level.
    /// </summary>
    public static SkillConfig GetSkillConfig(int id, int level)
    {
        SkillConfig config = dic[id].Clone();
        config.SkillLevel = level;
        return config;
    }

    public int id;
    public string name;
    public SkillType type;
    public int priority;
    public int actionDataId;            // key of GameData.SkillEditorDictionary
    public int excuteId;                // operation id of the skill's commands
    public bool isHelpful;
    public SkillCheckTimingType skillTriggerTimingType;
    public SkillTriggerType triggerType;
    public string triggerConfig;
    public int triggerCount;            // 0 = unlimited
    public float initCD;
    public float cdTimeLength;
    public int skillTargetSelector;     // TargetSelectorConfig ids
    public int cmdTargetSelector;
    public bool directivity;
    public bool findTargetWhenExcuteCmd;
    public bool breakSkillNoTarget;
    public bool isBaTi;
    public Dictionary<string, string> extConfigs;
    public int SkillLevel = 1;

    private float m_BaseCD;
    private Dictionary<SkillAndBuffPropType, float> m_BaseProperties;

    // Every SkillAndBuffPropType starts at 0 except TRIGGER_RATE (10000 = always, rates are in 1/10000); an Ext key
    // with the type's name (e.g. SKILL_LAST_TIME=5) sets the start value.
    private void InitBaseProperties()
    {
        m_BaseCD = cdTimeLength;
        m_BaseProperties = new Dictionary<SkillAndBuffPropType, float>();
        foreach (SkillAndBuffPropType t in System.Enum.GetValues(typeof(SkillAndBuffPropType)))
        {
            float value = t == SkillAndBuffPropType.TRIGGER_RATE ? 10000 : 0;
            string text;
            if (extConfigs.TryGetValue(t.ToString(), out text))
            {
                float.TryParse(text, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out value);
            }
            m_BaseProperties[t] = value;
        }
        if (m_BaseProperties[SkillAndBuffPropType.CD] != 0)
        {
            SetBaseProperty(SkillAndBuffPropType.CD, m_BaseProperties[SkillAndBuffPropType.CD]);
        }
    }

    public float GetBaseProperty(SkillAndBuffPropType type)
    {
        float value;
        return m_BaseProperties.TryGetValue(type, out value) ? value : 0;
    }

    /// <summary>
    /// Sets one grown value. CD is a change of the table's CD in 1/10000 (-2000 = 20% shorter) and is applied to
    /// cdTimeLength at once; the others are read by whoever uses them.
    /// </summary>
    public void SetBaseProperty(SkillAndBuffPropType type, float value)
    {
        m_BaseProperties[type] = value;
        if (type == SkillAndBuffPropType.CD)
        {
            cdTimeLength = m_BaseCD * (1 + value / 10000f);
            if (cdTimeLength < 0)
            {
                cdTimeLength = 0;
            }
        }
    }

    /// <summary>
    /// Runs the commands that change the skill's config (skill grow, career hurt) among the skill's own commands (those of the owner's card when it has the skill,
    /// else fresh ones) on this config.
    /// </summary>
    public void InitSkillGrow(Unit owner)
    {
        List<BaseCommand> cmds = null;
        RoleCardInfo card = owner.AttributeComp.Prop.CardInfo;
        if (card != null && card.CardSkillInfo != null)
        {
            foreach (CardSkillInfo info in card.CardSkillInfo)
            {
                if (info.SkillId == id)
                {
                    cmds = info.Commands;
                    break;
                }
            }
        }
        if (cmds == null)
        {
            cmds = CommandLibrary.GetIntance().GetCommand(excuteId);
        }
        List<Unit> targets = new List<Unit>();
        targets.Add(owner);
        foreach (BaseCommand cmd in cmds)
        {
            if (cmd is CommandSkillGrow || cmd is CommandSpecialHurtForCareer)
            {
                cmd.ExcuteCMD(owner.AttributeComp.Prop, targets, this);
            }
        }
    }

    private SkillConfig Clone()
    {
        SkillConfig copy = (SkillConfig)MemberwiseClone();
        copy.extConfigs = new Dictionary<string, string>(extConfigs);
        copy.m_BaseProperties = new Dictionary<SkillAndBuffPropType, float>(m_BaseProperties);
        return copy;
    }
}
