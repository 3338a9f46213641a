/*
 * Buff ids the battle code adds by name; each must be a row of the buffs table (BuffConfig.dic).
 */
public enum BuffEnum
{
    BingZhiNinBuff = 90001,     // added when a unit leaves the Dodge state
}
