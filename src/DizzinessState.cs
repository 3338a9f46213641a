/*
 * Dizziness state that plays a stun or dizziness animation; ActionListEnd does not move the unit
 * out of it when the animation ends.
 */
using EnumLibrary;
using FenveRen;

public class DizzinessState : UnitState
{
    public DizzinessState(Unit role, UnitStateType state)
        : base(role, state)
    {
        this.ConduceSkillEnable = true;
        this.HarmfulSkillEnable = true;
        this.HotBuffEnable = true;
        this.DotBuffEnable = true;
        this.ChangeActionBuffEnable = true;
        IsBaTi = false;
        OutOfControl = true;

        // Checked once at construction, during Born: models with a stun clip use STUN, all others
        // use DIZZINESS.
        if (m_Owner.AnimationComp.IsExistThisAnimation(AnimationEnum.stun))
        {
            m_AnimationDatas = AnimationDataManager.GetInstance().GetData(AnimationDataEnum.STUN);
        }
        else
        {
            m_AnimationDatas = AnimationDataManager.GetInstance().GetData(AnimationDataEnum.DIZZINESS);
        }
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
