/*
 * Fighting in place: the unit holds its position point (Enter(stance)), walks back to it when moved off, and only
 * fights what comes in range.
 */
using UnityEngine;

public class PathingModel : ActionModel
{
    private const float Tolerance = 0.1f;

    private bool m_HasPoint;
    private Vector3 m_Point;

    public PathingModel(Unit owner, params object[] pas)
        : base(owner, pas)
    {
        int stance = pas != null && pas.Length > 0 ? System.Convert.ToInt32(pas[0]) : owner.Stance;
        PositionPoint point;
        if (BattleApp.Instance.PositionPoints != null && BattleApp.Instance.PositionPoints.TryGetValue(stance, out point))
        {
            m_Point = point.transform.position;
            m_HasPoint = true;
        }
    }

    public override Unit Move2Target()
    {
        if (m_HasPoint && CanMove())
        {
            Vector3 pos = m_Owner.GetPosition();
            Vector3 goal = new Vector3(m_Point.x, pos.y, m_Point.z);
            if (Vector3.Distance(pos, goal) > Tolerance)
            {
                m_Owner.SteeringComp.Move(goal, null);
            }
        }
        return null;
    }
}
