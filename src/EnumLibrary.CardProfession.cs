/*
 * A card's career (CardPropertyItem.Profession); 1/2/3 as the lineup grid types and ProfessionSelectPriority.
 */
namespace EnumLibrary
{
    public enum CardProfession
    {
        CAREER_FIGHTER = 1,     // 战士
        CAREER_ASSASSIN = 2,    // 刺客
        CAREER_SUPPORTER = 3,   // 辅助
    }
}
