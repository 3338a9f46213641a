/*
 * Selects the units inside a cone in front of the owner. The cone's full angle is AOEArea degrees
 * and its radius is maxDistance, and an AOEMaxCount of 0 means no cap.
 */
using System.Collections.Generic;
using UnityEngine;

public class SectorSelector : TargetSelector {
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
        var selection = new List<Unit>();
        foreach (var t in targets) {
            var dir = t.GetPosition() - owner.GetPosition();
            // Quaternion.Angle compares full 3D rotations, so a height difference adds to the
            // angle. With AOEArea at 90, a target passes when it is less than 45° off the owner's
            // facing.
            var angle = Quaternion.Angle(Quaternion.LookRotation(dir.normalized), owner.transform.rotation);
            if (angle < config.AOEArea*0.5f &&
                AssistTool.CalculateDistance(t, owner) < config.maxDistance) {
                selection.Add(t);
                if (config.AOEMaxCount != 0 && selection.Count >= config.AOEMaxCount) {
                    break;
                }
            }
        }
        return selection;
    }
}
