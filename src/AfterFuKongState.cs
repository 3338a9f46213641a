/*
 * State after an airborne unit lands: TouchGround enters it from FuKong, FuKongBeHit or Bounce,
 * and when its animation list ends ActionListEnd moves on to FuKongGetUp or CounterGetUp.
 */
using EnumLibrary;

public class AfterFuKongState : UnitState
{
    public AfterFuKongState(Unit role, UnitStateType state)
        : base(role, state)
    {
        this.ConduceSkillEnable = true;
        this.HarmfulSkillEnable = false;
        this.HotBuffEnable = true;
        this.DotBuffEnable = false;
        this.ChangeActionBuffEnable= false;
        IsBaTi = false;
        OutOfControl = true;

        m_AnimationDatas = AnimationDataManager.GetInstance().GetData(AnimationDataEnum.AFTER_FU_KONG);
    }

    public override void Enter(params object[] ps)
    {
        base.Enter(ps);

        // Restored on every entry because ActionListEnd clears OutOfControl on this same reused
        // instance before leaving it.
        OutOfControl = true;

        m_Owner.AnimationComp.Play(m_AnimationDatas);

        //显示转身特效
        EffectManager.GetInstance().ShowGeneralEffect(m_Owner, (int)EffectID.actionBeLifted);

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
