/*
 * Selects the units inside a rectangle that starts at the owner and points forward. Its width is
 * AOEArea and its length is maxDistance, and it is tested on the X/Z plane.
 */
using System.Collections.Generic;
using UnityEngine;

public class RectangleSelector : TargetSelector {
    public override List<Unit> Select(TargetSelectorConfig config, UnitPropData ownerData, SkillConfig skillConfig,
        List<Unit> exception) {
        var targets = new List<Unit>();
        bool isRet = false;

        targets = AssistTool.GetUnitsByTargetType(config.targetType, ownerData, ref isRet);
        if (isRet)
        {
            // When the target-type lookup sets isRet, its list is returned as is, without
            // exclusion, area or count filtering.
            return targets;
        }
        targets = Exception(targets, exception);
        targets = ExceptionBySkill(targets, skillConfig, ownerData);
        var owner = UnitManager.GetInstance().GetUnitByUID(ownerData.Uid);
        var selection = new List<Unit>();

        var rotation = owner.transform.rotation;
        // The corners are the near-left and near-right points, half a width either side of the
        // owner, and the same two points pushed maxDistance forward.
        var left = owner.GetPosition() + rotation*Vector3.left*config.AOEArea*0.5f;
        var right = owner.GetPosition() + rotation*Vector3.right*config.AOEArea*0.5f;
        var leftRect = left + rotation*Vector3.forward*config.maxDistance;
        var rightRect = right + rotation*Vector3.forward*config.maxDistance;

        foreach (var target in targets) {
            var position = target.GetPosition();
            // The corners are passed in the order far-left, far-right, near-right, near-left.
            if (isINRect(position, leftRect, rightRect, right, left)) {
                selection.Add(target);
                // An AOEMaxCount of 0 means there is no cap on the number of units selected.
                if (config.AOEMaxCount != 0 && selection.Count >= config.AOEMaxCount) {
                    break;
                }
            }
        }
        return selection;
    }

    /// <summary>
    /// Returns the 2D cross product (p1 − p0) × (p2 − p0). Its sign tells which side of the line
    /// through p0 and p2 the point p1 lies on.
    /// </summary>
    private float Multiply(float p1x, float p1y, float p2x, float p2y, float p0x, float p0y) {
        return (p1x - p0x)*(p2y - p0y) - (p2x - p0x)*(p1y - p0y);
    }

    private bool isINRect(Vector3 point, Vector3 v0, Vector3 v1, Vector3 v2, Vector3 v3) {
        var p0x = point.x;
        var p0y = point.z;
        var p1x = v0.x;
        var p1y = v0.z;
        var p2x = v1.x;
        var p2y = v1.z;
        var p3x = v2.x;
        var p3y = v2.z;
        var p4x = v3.x;
        var p4y = v3.z;
        // A point lies between two parallel edges when the two cross products have opposite signs
        // or either is 0. The first product tests the far and near edges, and the second tests the
        // left and right edges, so points exactly on an edge count as inside.
        if (Multiply(p0x, p0y, p1x, p1y, p2x, p2y)*Multiply(p0x, p0y, p4x, p4y, p3x, p3y) <= 0 &&
            Multiply(p0x, p0y, p4x, p4y, p1x, p1y)*Multiply(p0x, p0y, p3x, p3y, p2x, p2y) <= 0
            ) {
            return true;
        }
        return false;
    }
}
