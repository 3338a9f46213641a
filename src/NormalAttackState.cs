/*
 * Casting a normal attack (Enter(skill) from Unit.OnSkillStart): the same as casting a normal skill (the skill
 * plays its own clips, the state only keeps the skill and takes its super armour while it lasts).
 */
public class NormalAttackState : NormalSkillState
{
    public NormalAttackState(Unit role, UnitStateType state)
        : base(role, state)
    {
    }
}
