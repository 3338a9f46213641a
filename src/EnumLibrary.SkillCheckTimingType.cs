/*
 * When an automatic skill is checked within an attack round (SkillInfoItem.CheckTiming, as the data tables give
 * it). Normal is 0, the value UnitSkillComponent's timing field starts with.
 */
namespace EnumLibrary
{
    public enum SkillCheckTimingType
    {
        Normal = 0,
        BeforeNormalAttack = 1,
        ReplaceNormalAttack = 2,
        AfterNormalAttack = 3,
        PassiveTrigger = 4,
    }
}
