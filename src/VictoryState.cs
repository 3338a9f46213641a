/*
 * The winners' pose at the end of a battle (Unit.ShowWin): nothing reaches or moves the unit any more.
 */
public class VictoryState : UnitState
{
    public VictoryState(Unit role, UnitStateType state)
        : base(role, state)
    {
        this.ConduceSkillEnable = false;
        this.HarmfulSkillEnable = false;
        this.HotBuffEnable = false;
        this.DotBuffEnable = false;
        this.ChangeActionBuffEnable = false;
        IsBaTi = true;
        OutOfControl = true;

        m_AnimationDatas = AnimationDataManager.GetInstance().GetData(AnimationDataEnum.VICTORY);
    }

    public override void Enter(params object[] ps)
    {
        base.Enter(ps);

        m_Owner.AnimationComp.Play(m_AnimationDatas);
    }
}
