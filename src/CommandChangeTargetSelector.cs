/*
 * Swaps a skill's target selectors. The skill id comes from the "skillId" key in Ext, and
 * Parameter1 and Parameter2 are int keys into TargetSelectorConfig.dic. The base execution step is
 * not called.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 改变技能锁定目标规则的命令
/// </summary>
public class CommandChangeTargetSelector : BaseCommand
{
    public CommandChangeTargetSelector() : base()
    {
    }
    /// <summary>
    /// 执行改变技能锁定目标规则的命令_若不在Buff中执行 需要使用Unit的SkillComp中的方法实现
    /// </summary>
    /// <param name="Trigger">命令将影响到的角色数据</param>
    /// <param name="Targets">暂未使用</param>
    /// <param name="Params">暂未使用</param>
    protected override void OnExcuteCMD(UnitPropData Trigger, List<Unit> Targets, params object[] Params)
    {
        // Ext is parsed into key/value pairs; only "skillId" is read from it.
        System.Collections.Generic.Dictionary<string, string> extCmdDict = SwitchUtil.ExtConfigAnalysis(OPerationData.Ext);

        if (extCmdDict.ContainsKey("skillId"))
        {
            int skillID = int.Parse(extCmdDict["skillId"]);
            if (Trigger.Owner != null)
            {
                BaseSkill skill = Trigger.Owner.SkillComp.GetSkillById(skillID);
                // Both parameters are cast to int and looked up with the dictionary indexer, so a
                // key missing from TargetSelectorConfig.dic throws KeyNotFoundException.
                skill.ChangeTargetSelector(TargetSelectorConfig.dic[(int)OPerationData.Parameter1], TargetSelectorConfig.dic[(int)OPerationData.Parameter2]);
            }
        }
        else
        {// 此处如此做避免游戏崩溃 且有警告显示
            Debug.LogWarning("没有配置技能ID");
        }
    }
}
