/*
 * One row of the buffs table (BuffInfoItem) as the battle uses it: typed columns, the '#'-separated lists as int
 * lists, the Ext column as key/value pairs ("hex" = the model a hex buff turns its owner into), and two flags
 * derived from the buff's states.
 */
using System.Collections.Generic;
using EnumLibrary;

public class BuffConfig
{
    public static Dictionary<int, BuffConfig> dic = new Dictionary<int, BuffConfig>();

    public static void Load()
    {
        dic.Clear();
        foreach (BuffInfoItem item in GameData.Instance.BuffDictionary.Values)
        {
            BuffConfig config = new BuffConfig();
            config.id = item.BuffId;
            config.name = item.BuffName;
            config.type = (BuffType)item.BuffType;
            config.durationTime = item.BuffTime;
            config.intervalTime = item.BuffRate;
            config.isOverLay = item.IsOverLay;
            config.triggerRightNow = item.TriggerRightNow;
            config.OPId = item.OPId;
            config.buffStates = SwitchUtil.Split2Int(item.BuffStateList, '#');
            config.effectIds = SwitchUtil.Split2Int(item.Effect, '#');
            config.effectIds.RemoveAll(delegate (int effectId) { return effectId <= 0; });
            config.BuffProperty = SwitchUtil.Split2Int(item.BuffProperty, '#');
            config.ext = SwitchUtil.ExtConfigAnalysis(item.Ext);
            config.IsChangeActionBuff = config.HasState(BuffStateType.STATE_DIZZINESS, BuffStateType.STATE_UNDISPLAY,
                BuffStateType.STATE_HEX, BuffStateType.STATE_FEAR);
            config.IsRestrictiveBehaviorBuff = config.HasState(BuffStateType.STATE_DIZZINESS, BuffStateType.STATE_CANNOT_MOVE,
                BuffStateType.STATE_CANNOT_ALL_ATTACK, BuffStateType.STATE_CANNOT_PHY_ATTACK, BuffStateType.STATE_CNANOT_MAGIC_ATTACK,
                BuffStateType.STATE_HEX, BuffStateType.STATE_FEAR, BuffStateType.STATE_ATTACK_FRIEND);
            dic.Add(config.id, config);
        }
    }

    public int id;
    public string name;
    public BuffType type;
    public float durationTime;          // seconds; -1 = permanent
    public float intervalTime;          // seconds between interval commands; 0 = none
    public bool isOverLay;              // a second add stacks instead of refreshing
    public bool triggerRightNow;        // the first interval runs at once
    public int OPId;                    // operation id of the buff's commands
    public List<int> buffStates;        // BuffStateType values
    public List<int> effectIds;         // general effect ids (EffectManager.GeneralEffectConfigs)
    public List<int> BuffProperty;      // UnitPropType values the buff's commands change
    public Dictionary<string, string> ext;

    // Forces its owner into another action (stun, vanish, hex, fear): not taken while the state refuses such buffs.
    public bool IsChangeActionBuff;
    // Restricts what its owner may do (control effects): immunity to restrictive behaviour refuses it.
    public bool IsRestrictiveBehaviorBuff;

    private bool HasState(params BuffStateType[] states)
    {
        foreach (BuffStateType state in states)
        {
            if (buffStates.Contains((int)state))
            {
                return true;
            }
        }
        return false;
    }
}
