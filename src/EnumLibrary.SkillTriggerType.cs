/*
 * What makes a passive skill fire (SkillInfoItem.TriggerType). The client fixes no numbers; the data tables use these.
 */
namespace EnumLibrary
{
    public enum SkillTriggerType
    {
        WhenBorn = 1,
        WhenClick,
        WhenSomeOneInRange,
        WhenSkillActived,
        WhenNormalAttack,
        WhenFriendSideHaveDebuff,
        WhenEdgeDead,
        WhenEnterSomeState,
        WhenExitSomeState,
        WhenBeforeHurt,
        WhenAfterHurt,
        WhenHpDown,
        WhenSkillHurt,
        WhenHpToZero,
        WhenKillSomeOne,
        WhenBeConvergingAttack,
        WhenRestrictiveBehaviorByBuff,
        WhenTeammateDead,
    }
}
