// Item and skill quality colours. Only blue is named by the client; its number is chosen here.
namespace EnumLibrary
{
    public enum ItemQuality
    {
        LEVEL_BLUE = 3,
    }
}
