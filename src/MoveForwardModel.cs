/*
 * A unit born outside the moving area: it walks straight towards the enemy side, fighting whoever comes in range,
 * and turns to the default model once inside the area (or, UnitAiComponent.WhenDamage, when hit in melee).
 */
using UnityEngine;

public class MoveForwardModel : ActionModel
{
    private const float Inside = 0.5f;

    public MoveForwardModel(Unit owner, params object[] pas)
        : base(owner, pas)
    {
    }

    public override void FiexdUpdateX()
    {
        if (m_Owner != null && BattleApp.Instance.InBattleArea(m_Owner.GetPosition()))
        {
            m_Owner.AiComp.ChangeActionModel(EnumLibrary.ActionModel.ATTACK_NEAREST_MODEL);
        }
    }

    // walks on to the near edge of the area; nobody to walk to
    public override Unit Move2Target()
    {
        if (CanMove())
        {
            Vector4 limit = BattleApp.MovingLimit;
            Vector3 goal = m_Owner.GetPosition();
            goal.x = m_Owner.AttributeComp.Prop.InitSide == UnitSideType.Left ? limit.z + Inside : limit.w - Inside;
            goal.z = Mathf.Clamp(goal.z, limit.x, limit.y);
            m_Owner.SteeringComp.Move(goal, null);
        }
        return null;
    }
}
