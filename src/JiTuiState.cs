/*
 * Knocked back (a hit with ACTION_REPEL, Enter(attacker)): slides away from the attacker facing it; out of control
 * until SteeringComponent reports the end of the slide (PassivityDisplaceCompleted → Idle).
 */
public class JiTuiState : UnitState
{
    public const float PushForce = 3f;

    public JiTuiState(Unit role, UnitStateType state)
        : base(role, state)
    {
        this.ConduceSkillEnable = true;
        this.HarmfulSkillEnable = true;
        this.HotBuffEnable = true;
        this.DotBuffEnable = true;
        this.ChangeActionBuffEnable = false;
        IsBaTi = false;
        OutOfControl = true;

        m_AnimationDatas = AnimationDataManager.GetInstance().GetData(AnimationDataEnum.JI_TUI);
    }

    public override void Enter(params object[] ps)
    {
        base.Enter(ps);

        UnitPropData attacker = ps != null && ps.Length > 0 ? ps[0] as UnitPropData : null;
        if (attacker != null && attacker.Owner != null)
        {
            m_Owner.SteeringComp.FaceTo(attacker.Owner);
        }
        m_Owner.SteeringComp.AddExternalForce(0, PushForce, FuKongState.AwayFrom(m_Owner, attacker), true);

        m_Owner.AnimationComp.Play(m_AnimationDatas);
    }
}
