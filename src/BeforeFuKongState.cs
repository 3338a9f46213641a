/// <summary>
/// Entered from WhenBeHurt on an ACTION_FLY hit with the attacker's UnitPropData as ps[0]; Enter
/// shows the FuKong UI for right-side units only, turns the unit to face the attacker and plays its
/// animation. When the animation list ends, ActionListEnd moves to FuKong with the stored attacker.
/// </summary>
public class BeforeFuKongState : UnitState
{
    public BeforeFuKongState(Unit role, UnitStateType state)
        : base(role, state)
    {
        this.ConduceSkillEnable = true;
        this.HarmfulSkillEnable = false;
        this.HotBuffEnable = true;
        this.DotBuffEnable = false;
        this.ChangeActionBuffEnable = false;
        IsBaTi = false;
        OutOfControl = true;

        m_AnimationDatas = AnimationDataManager.GetInstance().GetData(AnimationDataEnum.BEFORE_FU_KONG);
    }

    public override void Enter(params object[] ps)
    {
        base.Enter(ps);

        if (m_Owner.AttributeComp.Prop.InitSide == UnitSideType.Right)
        {
            BattleUIManager.Instance.ShowFuKong();
        }

        m_Owner.SteeringComp.FaceTo(((UnitPropData)ps[0]).Owner);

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
