/*
 * Which hits a unit's ignore-hurt counter swallows (UnitPropType.INGNORE_HURT_TYPE); CommandAttack tests the same
 * property as 0/1/2.
 */
namespace EnumLibrary
{
    public enum IgnoreHurtType
    {
        HURT_TYPE_ALL = 0,      // 全部
        HURT_TYPE_LONG = 1,     // 远程
        HURT_TYPE_SHORT = 2,    // 近战
    }
}
