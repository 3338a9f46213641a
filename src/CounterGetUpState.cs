/*
 * Entered from ActionListEnd when CheckCounterSkill succeeds after a fall or landing; Enter fires
 * the counter skill, and IsBaTi makes WhenBeHurt ignore hits meanwhile.
 */
using EnumLibrary;

public class CounterGetUpState : UnitState
{
    public CounterGetUpState(Unit role, UnitStateType state)
        : base(role, state)
    {
        this.ConduceSkillEnable = true;
        this.HarmfulSkillEnable = false;
        this.HotBuffEnable = true;
        this.DotBuffEnable = true;
        this.ChangeActionBuffEnable = false;
        IsBaTi = true;
        OutOfControl = false;
    }

    public override void Enter(params object[] ps)
    {
        base.Enter(ps);

        //触发起身类型的被动技能
        m_Owner.SkillComp.TriggerCounterSkill();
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
