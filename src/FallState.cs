/*
 * Knocked down (a hit with ACTION_FALL): out of control while the fall clips play; at their end
 * UnitStateComponent.ActionListEnd chooses GetUp or CounterGetUp.
 */
public class FallState : UnitState
{
    public FallState(Unit role, UnitStateType state)
        : base(role, state)
    {
        this.ConduceSkillEnable = true;
        this.HarmfulSkillEnable = true;
        this.HotBuffEnable = true;
        this.DotBuffEnable = true;
        this.ChangeActionBuffEnable = false;
        IsBaTi = false;
        OutOfControl = true;

        m_AnimationDatas = AnimationDataManager.GetInstance().GetData(AnimationDataEnum.FALL);
    }

    public override void Enter(params object[] ps)
    {
        base.Enter(ps);

        OutOfControl = true;

        m_Owner.AnimationComp.Play(m_AnimationDatas);
    }
}
