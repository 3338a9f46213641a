/*
 * Casting a normal, genius or additional skill (Enter(skill) from Unit.OnSkillStart and the skill0/skill2 clip
 * start): the skill plays its own clips, the state only keeps the skill and takes its super armour (isBaTi).
 */
public class NormalSkillState : UnitState
{
    private BaseSkill m_Skill;

    public NormalSkillState(Unit role, UnitStateType state)
        : base(role, state)
    {
        this.ConduceSkillEnable = true;
        this.HarmfulSkillEnable = true;
        this.HotBuffEnable = true;
        this.DotBuffEnable = true;
        this.ChangeActionBuffEnable = true;
        IsBaTi = false;
        OutOfControl = false;
    }

    public override void Enter(params object[] ps)
    {
        base.Enter(ps);

        m_Skill = ps != null && ps.Length > 0 ? ps[0] as BaseSkill : null;
        IsBaTi = m_Skill != null && m_Skill.Config.isBaTi;
    }

    public override void Exit()
    {
        base.Exit();

        IsBaTi = false;
        m_Skill = null;
    }
}
