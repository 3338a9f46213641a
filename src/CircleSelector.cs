/*
 * Picks units lying inside a circle for a skill's area effect. Each overload fetches candidates by
 * target type, removes the excluded units and those ruled out by the skill, then keeps those
 * within AOEArea of a centre. The first overload places the centre ahead of the owner, and the
 * second takes it as an argument.
 */
using System.Collections.Generic;
using UnityEngine;

public class CircleSelector : TargetSelector {
    public override List<Unit> Select(TargetSelectorConfig config, UnitPropData ownerData, SkillConfig skillConfig,
        List<Unit> exception) {
        var targets = new List<Unit>();
        bool isRet = false;

        // When the lookup sets isRet, its list is returned as is, with no exclusion or distance
        // filtering.
        targets = AssistTool.GetUnitsByTargetType(config.targetType, ownerData,ref isRet);
        if (isRet)
        {
            return targets;
        }

        var owner = UnitManager.GetInstance().GetUnitByUID(ownerData.Uid);
        // With maxDistance 3 and the owner at the origin facing +z, the centre is (0, 0, 3), which
        // becomes (0, 3) as x and z.
        var centerPos = owner.transform.position + owner.transform.forward * config.maxDistance;
        targets = Exception(targets, exception);
        targets = ExceptionBySkill(targets, skillConfig, ownerData);
        var selection = new List<Unit>();
        foreach (var t in targets) {
            // The test is strictly less than, so a unit exactly AOEArea away is left out.
            if (AssistTool.CalculateDistance(t, new Vector2(centerPos.x, centerPos.z)) < config.AOEArea) {
                selection.Add(t);
                // An AOEMaxCount of 0 means no cap; with a cap of 2, the loop stops at the second
                // hit in list order.
                if (config.AOEMaxCount != 0 && selection.Count >= config.AOEMaxCount) {
                    break;
                }
            }
        }
        return selection;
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
        var selection = new List<Unit>();
        foreach (var t in targets) {
            // The given position is already in 2D and is used directly as the centre.
            if (AssistTool.CalculateDistance(t, position) < config.AOEArea) {
                selection.Add(t);
                if (config.AOEMaxCount != 0 && selection.Count >= config.AOEMaxCount) {
                    break;
                }
            }
        }
        return selection;
    }
}
