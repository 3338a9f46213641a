/*
 * A unit's attack status is Unit.SkillStatus (UnitStateComponent compares aAttackStatus with AttackStatus.NONE),
 * so this is a class of Unit.SkillStatus constants rather than an enum of its own.
 */
namespace EnumLibrary
{
    public static class AttackStatus
    {
        public const Unit.SkillStatus NONE = Unit.SkillStatus.Normal;
    }
}
