/*
 * Walking (entered by SteeringComponent.Move): the move clip loops; the steering leaves to Idle on arrival.
 */
public class MoveState : UnitState
{
    public MoveState(Unit role, UnitStateType state)
        : base(role, state)
    {
        this.ConduceSkillEnable = true;
        this.HarmfulSkillEnable = true;
        this.HotBuffEnable = true;
        this.DotBuffEnable = true;
        this.ChangeActionBuffEnable = true;
        IsBaTi = false;
        OutOfControl = false;

        m_AnimationDatas = AnimationDataManager.GetInstance().GetData(AnimationDataEnum.MOVE);
    }

    public override void Enter(params object[] ps)
    {
        base.Enter(ps);

        m_Owner.AnimationComp.Play(m_AnimationDatas);
    }
}
