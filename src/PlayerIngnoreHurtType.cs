/*
 * Which hits the ignore-hurt counter swallows, as CommandAddHurtByReduceHP names them (same numbers as
 * EnumLibrary.IgnoreHurtType).
 */
public enum PlayerIngnoreHurtType
{
    INGNORE_ALL = 0,
    INGNORE_REMOTE = 1,
    INGNORE_MELEE = 2,
}
