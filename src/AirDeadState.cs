/// <summary>
/// Death-in-the-air state: every enable flag is off and IsBaTi and OutOfControl are on, so
/// WhenBeHurt ignores hits. Enter plays the AFTER_FU_KONG animation data, and ActionListEnd leaves
/// the unit here when it ends.
/// </summary>
public class AirDeadState : UnitState
{
    public AirDeadState(Unit role, UnitStateType state)
        : base(role, state)
    {
        this.ConduceSkillEnable = false;
        this.HarmfulSkillEnable = false;
        this.HotBuffEnable = false;
        this.DotBuffEnable = false;
        this.ChangeActionBuffEnable = false;
        this.IsBaTi = true;
        this.OutOfControl = true;

        m_AnimationDatas = AnimationDataManager.GetInstance().GetData(AnimationDataEnum.AFTER_FU_KONG);
    }

    public override void Enter(params object[] ps)
    {
        base.Enter(ps);

        m_Owner.AnimationComp.Play(m_AnimationDatas);
    }

    public override void Update()
    {
        base.Update();
    }

    public override void Exit()
    {
        base.Exit();
    }
}
