/*
 * Gain or harm (BuffInfoItem.BuffType). The client fixes no numbers; the data tables use these.
 */
namespace EnumLibrary
{
    public enum BuffType
    {
        BUFF_TYPE_GAIN = 1,     // 增益
        BUFF_TYPE_INJURE = 2,   // 减益
    }
}
