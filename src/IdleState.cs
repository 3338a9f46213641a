/*
 * Standing: the idle clip loops until another state takes over.
 */
public class IdleState : UnitState
{
    public IdleState(Unit role, UnitStateType state)
        : base(role, state)
    {
        // Idle accepts both skill kinds, heal and damage-over-time buffs and action-changing
        // buffs, with no super armour and the unit under control.
        this.ConduceSkillEnable = true;
        this.HarmfulSkillEnable = true;
        this.HotBuffEnable = true;
        this.DotBuffEnable = true;
        this.ChangeActionBuffEnable = true;
        IsBaTi = false;
        OutOfControl = false;

        // Looked up once here and replayed on every Enter.
        m_AnimationDatas = AnimationDataManager.GetInstance().GetData(AnimationDataEnum.IDLE);
    }

    public override void Enter(params object[] ps)
    {
        base.Enter(ps);

        m_Owner.AnimationComp.Play(m_AnimationDatas);
    }
}
