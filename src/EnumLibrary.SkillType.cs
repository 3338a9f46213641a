/*
 * Kinds of skill (SkillInfoItem.SkillType). The client fixes no numbers; the data tables use these.
 */
namespace EnumLibrary
{
    public enum SkillType
    {
        SKILL_NORMAL_ATTACK = 1,    // 普攻
        SKILL_NORMAL = 2,           // 普通技能
        SKILL_ACTIVE = 3,           // 主动技能
        SKILL_GENIUS = 4,           // 天赋
        STATE_FALLATTACK = 5,       // 倒地反击
        SKILL_ADDITIONAL = 6,       // 附加技能
    }
}
