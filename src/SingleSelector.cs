/*
 * Chooses one primary target and can add splash targets around it. Candidates are filtered by
 * type, exclusions and skill rules, then by distance. One unit is chosen by priority, or the
 * taunting unit is used. If AOEArea is nonzero, units near the primary target are added.
 */
using System.Collections.Generic;
using UnityEngine;

public class SingleSelector : TargetSelector {
    public override List<Unit> Select(TargetSelectorConfig config, UnitPropData ownerData, SkillConfig skillConfig,
        List<Unit> exception) {
        var targets = new List<Unit>();
        bool isRet = false;

        targets = AssistTool.GetUnitsByTargetType(config.targetType, ownerData, ref isRet);
        if (isRet)
        {
            return targets;
        }

        targets = Exception(targets, exception);
        targets = ExceptionBySkill(targets, skillConfig, ownerData);
        var owner = UnitManager.GetInstance().GetUnitByUID(ownerData.Uid);
        targets = AssistTool.GetRolesByDistance(config.minDistance, config.maxDistance, targets, owner);

        Unit target = null;
        // When the owner is being taunted, only the taunt source can be picked, and only if it is
        // within range. Otherwise no target is chosen and the result is empty.
        if (ownerData.Owner != null && ownerData.Owner.AiComp.m_ActionModelType == EnumLibrary.ActionModel.BE_SNEER_MODEL)
        {
            var sneerModel = (ownerData.Owner.AiComp.ActionModel as BeSneerModel);
            if (targets.Contains(sneerModel.Target))
                target = sneerModel.Target;
        }
        else
        {
            target = AssistTool.GetUnitByTargetPriority(owner, config.stateSelectPriority, config.professionSelectPriority, config.normalSelectPriority, targets, owner.Get2DPosition());
        }
        targets.Clear();
        if (target != null) {
            targets.Add(target);
            if (config.AOEArea != 0) {
                var pos = target.Get2DPosition();
                // Splash candidates are fetched again from the full target-type list, so they skip
                // the min/max distance filter. The primary target is removed so it is not added
                // twice.
                var rangeTargets = AssistTool.GetUnitsByTargetType(config.targetType, ownerData,ref isRet);
                rangeTargets.Remove(target);
                rangeTargets = Exception(rangeTargets, exception);
                rangeTargets = ExceptionBySkill(rangeTargets, skillConfig, ownerData);
                foreach (var t in rangeTargets) {
                    if (AssistTool.CalculateDistance(t, pos) < config.AOEArea) {
                        targets.Add(t);
                        // The cap counts the primary target, so an AOEMaxCount of 3 allows the
                        // primary plus two splash units.
                        if (config.AOEMaxCount != 0 && targets.Count >= config.AOEMaxCount) {
                            break;
                        }
                    }
                }
            }
        }
        return targets;
    }

    public override List<Unit> Select(TargetSelectorConfig config, UnitPropData ownerData, SkillConfig skillConfig,
        Vector2 position, List<Unit> exception) {
        var targets = new List<Unit>();
        bool isRet = false;

        targets = AssistTool.GetUnitsByTargetType(config.targetType, ownerData, ref isRet);
        if (isRet)
        {
            return targets;
        }

        targets = Exception(targets, exception);
        targets = ExceptionBySkill(targets, skillConfig, ownerData);
        var owner = UnitManager.GetInstance().GetUnitByUID(ownerData.Uid);
        // This overload measures range and priority from the given position instead of from the
        // owner, and it does not handle taunting.
        targets = AssistTool.GetRolesByDistance(config.minDistance, config.maxDistance, targets, position);
        var target = AssistTool.GetUnitByTargetPriority(owner, config.stateSelectPriority, config.professionSelectPriority, config.normalSelectPriority, targets, position);

        targets.Clear();
        if (target != null) {
            targets.Add(target);
            if (config.AOEArea != 0) {
                var pos = target.Get2DPosition();
                var rangeTargets = AssistTool.GetUnitsByTargetType(config.targetType, ownerData, ref isRet);
                rangeTargets.Remove(target);
                rangeTargets = Exception(rangeTargets, exception);
                rangeTargets = ExceptionBySkill(rangeTargets, skillConfig, ownerData);
                foreach (var t in rangeTargets) {
                    if (AssistTool.CalculateDistance(t, pos) < config.AOEArea) {
                        targets.Add(t);
                        if (config.AOEMaxCount != 0 && targets.Count >= config.AOEMaxCount) {
                            break;
                        }
                    }
                }
            }
        }
        return targets;
    }
}
