/*
 * One row of the target selector table (TargetSelectorItem): whom a skill, bullet or area picks and how
 * (Factory.CreateTargetSelector makes the selector for aOEType).
 */
using System.Collections.Generic;

public class TargetSelectorConfig
{
    public static Dictionary<int, TargetSelectorConfig> dic = new Dictionary<int, TargetSelectorConfig>();

    public static void Load()
    {
        dic.Clear();
        foreach (TargetSelectorItem item in GameData.Instance.TargetSelectorDictionary.Values)
        {
            TargetSelectorConfig config = new TargetSelectorConfig();
            config.id = item.SelectorId;
            config.minDistance = item.MinDistance;
            config.maxDistance = item.MaxDistance;
            config.targetType = (TargetType)item.TargetType;
            config.stateSelectPriority = (StateSelectPriority)item.StateSelectPriority;
            config.professionSelectPriority = (ProfessionSelectPriority)item.ProfessionSelectPriority;
            config.normalSelectPriority = (NormalSelectPriority)item.NormalSelectPriority;
            config.aOEType = (AOEType)item.AOEType;
            config.AOEArea = item.AOEArea;
            config.AOEMaxCount = item.AOEMaxCount;
            dic.Add(config.id, config);
        }
    }

    public int id;
    public float minDistance;
    public float maxDistance;
    public TargetType targetType;
    public StateSelectPriority stateSelectPriority;
    public ProfessionSelectPriority professionSelectPriority;
    public NormalSelectPriority normalSelectPriority;
    public AOEType aOEType;
    public float AOEArea;           // radius, width or angle, by aOEType
    public int AOEMaxCount;         // 0 = no limit
}
