/*
 * The base of the AI models a unit runs (UnitAiComponent holds one; EnumLibrary.ActionModel names them). A model
 * says whether a skill may start, whom the unit walks to when no skill starts, and which of a skill's candidate
 * targets it takes. The base behaves like the default model: any skill, every candidate, walk to the nearest enemy.
 * The constants repeat the EnumLibrary.ActionModel values the commands name, so that files importing EnumLibrary
 * can write ActionModel.X (the global class wins the name lookup there).
 */
using System.Collections.Generic;
using UnityEngine;

public class ActionModel
{
    public const EnumLibrary.ActionModel ATTACK_NEAREST_MODEL = EnumLibrary.ActionModel.ATTACK_NEAREST_MODEL;
    public const EnumLibrary.ActionModel LOCK_ATTACK_MODEL = EnumLibrary.ActionModel.LOCK_ATTACK_MODEL;
    public const EnumLibrary.ActionModel DASH_MODEL = EnumLibrary.ActionModel.DASH_MODEL;
    public const EnumLibrary.ActionModel LINE_PEG_TOP_MODEL = EnumLibrary.ActionModel.LINE_PEG_TOP_MODEL;
    public const EnumLibrary.ActionModel WHIRL_PEG_TOP_MODEL = EnumLibrary.ActionModel.WHIRL_PEG_TOP_MODEL;
    public const EnumLibrary.ActionModel RUSH_MODEL = EnumLibrary.ActionModel.RUSH_MODEL;
    public const EnumLibrary.ActionModel BE_SNEER_MODEL = EnumLibrary.ActionModel.BE_SNEER_MODEL;

    protected Unit m_Owner;

    public ActionModel(Unit owner, params object[] pas)
    {
        m_Owner = owner;
    }

    public virtual void UpdateX()
    {
    }

    public virtual void FiexdUpdateX()
    {
    }

    public virtual void Destroy()
    {
        m_Owner = null;
    }

    public virtual bool CanTriggerThisSkill(BaseSkill skill)
    {
        return true;
    }

    // whom to walk to when no skill started (null: nobody)
    public virtual Unit Move2Target()
    {
        return FindNearestEnemy();
    }

    public virtual List<Unit> GetTargets(List<Unit> targets, BaseSkill skill)
    {
        return targets;
    }

    public virtual void WhenSkillTrigger(BaseSkill skill)
    {
    }

    public virtual void WhenSkillEnd(BaseSkill skill)
    {
    }

    #region 辅助
    protected bool IsAlive(Unit unit)
    {
        return unit != null && unit.StateComp != null && !unit.StateComp.GetEdgeDeadOrDeadState();
    }

    // the owner can be moved by its model: alive and not thrown about
    protected bool CanMove()
    {
        return IsAlive(m_Owner) && !m_Owner.StateComp.CurState.OutOfControl && !m_Owner.StateComp.OutOfControl;
    }

    protected Unit FindNearestEnemy()
    {
        if (m_Owner == null)
        {
            return null;
        }
        bool isRet = false;
        Unit nearest = null;
        float best = float.MaxValue;
        foreach (Unit unit in AssistTool.GetUnitsByTargetType(TargetType.OppositeSide, m_Owner.AttributeComp.Prop, ref isRet))
        {
            if (unit.StateComp.NotBeTarget)
            {
                continue;
            }
            float distance = AssistTool.CalculateDistance(m_Owner, unit);
            if (distance < best)
            {
                best = distance;
                nearest = unit;
            }
        }
        return nearest;
    }

    // The candidates narrowed to one unit for a harmful skill: [unit] if it is among them, else none.
    protected List<Unit> OnlyUnit(List<Unit> targets, BaseSkill skill, Unit unit)
    {
        if (!IsAlive(unit) || (skill != null && skill.Config.isHelpful))
        {
            return targets;
        }
        List<Unit> result = new List<Unit>();
        if (targets.Contains(unit))
        {
            result.Add(unit);
        }
        return result;
    }

    // Moves the owner straight by the step (kept in the moving area), facing the way it goes.
    protected void Step(Vector3 dir, float distance)
    {
        dir.y = 0;
        if (dir.sqrMagnitude < 0.0001f)
        {
            return;
        }
        dir.Normalize();
        Vector3 pos = m_Owner.GetPosition();
        m_Owner.SteeringComp.FaceTo(pos + dir);
        m_Owner.SteeringComp.SetPosition(pos + dir * distance);
    }

    // back to the model of the unit's config (the owner's model is replaced: nothing may follow in the caller)
    protected void RecoverDefaultModel()
    {
        Unit owner = m_Owner;
        if (owner != null && owner.AiComp != null)
        {
            owner.AiComp.InitActionModel(owner.AttributeComp.Prop.Config.actionModel);
        }
    }
    #endregion
}
