/*
 * Feared (a fear buff; the buff's end restores the model): no skill starts and the unit keeps running away from the
 * nearest enemy.
 */
using UnityEngine;

public class FearModel : ActionModel
{
    private const float RepathTime = 0.5f;
    private const float RunDistance = 1f;

    private float m_Repath;

    public FearModel(Unit owner, params object[] pas)
        : base(owner, pas)
    {
    }

    public override void UpdateX()
    {
        m_Repath -= Time.deltaTime;
        if (m_Repath > 0 || !CanMove())
        {
            return;
        }
        m_Repath = RepathTime;
        Vector3 pos = m_Owner.GetPosition();
        Unit enemy = FindNearestEnemy();
        Vector3 away = enemy != null ? pos - enemy.GetPosition() : -m_Owner.GetDirection();
        away.y = 0;
        if (away.sqrMagnitude < 0.0001f)
        {
            away = -m_Owner.GetDirection();
        }
        Vector3 goal = pos + away.normalized * RunDistance;
        BattleApp.Instance.ConstraintArea(ref goal);
        m_Owner.SteeringComp.Move(goal, null);
    }

    public override bool CanTriggerThisSkill(BaseSkill skill)
    {
        return false;
    }

    public override Unit Move2Target()
    {
        return null;
    }
}
