/*
 * Provides the base selector, whose Select overloads return null, along with two filters shared by
 * the shape selectors.
 */
using System.Collections.Generic;
using UnityEngine;

public class TargetSelector {
    public virtual List<Unit> Select(TargetSelectorConfig config, UnitPropData ownerData, SkillConfig skillConfig, List<Unit> exception) {
        return null;
    }

    public virtual List<Unit> Select(TargetSelectorConfig config, UnitPropData ownerData, SkillConfig skillConfig, Vector2 posistion, List<Unit> exception) {
        return null;
    }

    protected virtual List<Unit> Exception(List<Unit> targets, List<Unit> exceptionRoles) {
        // With no exclusions, the same list instance is returned. Otherwise a new list is built.
        if (exceptionRoles == null || exceptionRoles.Count == 0) {
            return targets;
        }
        var rets = new List<Unit>();
        foreach (var u in targets) {
            if (!exceptionRoles.Contains(u)) {
                rets.Add(u);
            }
        }
        return rets;
    }

    protected virtual List<Unit> ExceptionBySkill(List<Unit> targets, SkillConfig skillConfig, UnitPropData onwerData) {
        var rets = new List<Unit>();
        foreach (var target in targets)
        {
            // Units flagged NotBeTarget are dropped, but the owner itself is always kept.
            if (!target.StateComp.NotBeTarget || target.UID == onwerData.Uid)
            {
                rets.Add(target);
            }
        }
        // A helpful skill stops here. A harmful skill also drops units that are invincible or
        // whose current state disables harmful skills.
        if (skillConfig.isHelpful) {
            return rets;
        }
        var newTargets = new List<Unit>();
        foreach (var unit in rets) {
            if (!unit.BuffComp.IsInvincible() && unit.StateComp.CurState.HarmfulSkillEnable) {
                newTargets.Add(unit);
            }
        }
        return newTargets;
    }
}
