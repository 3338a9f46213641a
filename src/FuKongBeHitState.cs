/*
 * Hit again while in the air: a small re-launch away from the attacker; out of control until the landing
 * (UnitStateComponent.TouchGround → AfterFuKong).
 */
public class FuKongBeHitState : UnitState
{
    public FuKongBeHitState(Unit role, UnitStateType state)
        : base(role, state)
    {
        this.ConduceSkillEnable = true;
        this.HarmfulSkillEnable = true;
        this.HotBuffEnable = true;
        this.DotBuffEnable = true;
        this.ChangeActionBuffEnable = false;
        IsBaTi = false;
        OutOfControl = true;

        m_AnimationDatas = AnimationDataManager.GetInstance().GetData(AnimationDataEnum.FU_KONG_BE_HIT);
    }

    public override void Enter(params object[] ps)
    {
        base.Enter(ps);

        m_Owner.SteeringComp.AddExternalForce(FuKongState.LaunchForce * 0.5f, FuKongState.PushForce * 0.5f,
            FuKongState.AwayFrom(m_Owner, null), true);

        m_Owner.AnimationComp.Play(m_AnimationDatas);
    }
}
