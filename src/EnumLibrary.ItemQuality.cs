/*
 * Item and skill quality colours, by the quality number of the data tables.
 */
namespace EnumLibrary
{
    public enum ItemQuality
    {
        LEVEL_BLUE = 3,
    }
}
