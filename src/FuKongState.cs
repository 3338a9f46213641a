/*
 * Launched into the air (after BeforeFuKong, Enter(attacker)): thrown up and away from the attacker; out of control
 * until SteeringComponent reports the landing (UnitStateComponent.TouchGround → AfterFuKong).
 */
using UnityEngine;

public class FuKongState : UnitState
{
    public const float LaunchForce = 4f;
    public const float PushForce = 1f;

    public FuKongState(Unit role, UnitStateType state)
        : base(role, state)
    {
        this.ConduceSkillEnable = true;
        this.HarmfulSkillEnable = true;
        this.HotBuffEnable = true;
        this.DotBuffEnable = true;
        this.ChangeActionBuffEnable = false;
        IsBaTi = false;
        OutOfControl = true;

        m_AnimationDatas = AnimationDataManager.GetInstance().GetData(AnimationDataEnum.FU_KONG);
    }

    public override void Enter(params object[] ps)
    {
        base.Enter(ps);

        UnitPropData attacker = ps != null && ps.Length > 0 ? ps[0] as UnitPropData : null;
        m_Owner.SteeringComp.AddExternalForce(LaunchForce, PushForce, AwayFrom(m_Owner, attacker), true);

        m_Owner.AnimationComp.Play(m_AnimationDatas);
    }

    // The ground direction from the attacker to the unit; backwards when there is no attacker.
    public static Vector3 AwayFrom(Unit unit, UnitPropData attacker)
    {
        Vector3 dir = -unit.GetDirection();
        if (attacker != null && attacker.Owner != null && attacker.Owner != unit)
        {
            dir = unit.GetPosition() - attacker.Owner.GetPosition();
        }
        dir.y = 0;
        if (dir.sqrMagnitude < 0.0001f)
        {
            dir = -unit.GetDirection();
            dir.y = 0;
        }
        return dir.normalized;
    }
}
