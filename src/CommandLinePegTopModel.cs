/*
 * Switches the trigger's owner into line peg-top AI mode, heading horizontally toward the first
 * target. The mode receives the first operation parameter, the direction, the skill from
 * Params[0], Params[1] and the bullet selector config.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

using EnumLibrary;

public class CommandLinePegTopModel : BaseCommand
{
    public CommandLinePegTopModel()
    {

    }

    #region 技能命令的逻辑处理重写BaseCommand的函数

    protected override void OnExcuteCMD(UnitPropData Trigger, List<Unit> Targets, params object[] Params)
    {
        BaseSkill skill = (BaseSkill)Params[0];
        // The lookup happens before the empty-target check, so it runs even when the command
        // returns early.
        TargetSelectorConfig selectorConfig = TargetSelectorConfig.dic[(int.Parse(skill.ExtConfigs[SkillExtType.BulletTargetSelectorId]))];
        if (Targets.Count == 0)
            return;
        Vector3 tempDir = (Targets[0].GetPosition() - Trigger.Owner.GetPosition());
        // y is cleared before normalizing, so the direction is horizontal and of unit length.
        tempDir.y = 0;
        tempDir.Normalize();
        Trigger.Owner.AiComp.ChangeActionModel(ActionModel.LINE_PEG_TOP_MODEL, new object[] { OPerationData.Parameter1, tempDir, skill, Params[1], selectorConfig });
    }
    #endregion
}
