/*
 * Sub-type byte that opens each sky-arena reply (packet 64, SkyArenaMenuMediator.skyarena_match).
 * The server's numbering is not in the code; the values follow the order the reader tests them.
 */
public enum SkyArenaMenuAckType
{
    MENU_ENEMYLISTINFO = 1,
    MENU_RESULT = 2,
    MENU_SECTION_END = 3,
    MENU_FINAL_END = 4,
    MENU_MONEY_UPDATE_ACTIVE = 5,
    MENU_LEAVE_TIME_UPDATE_ACTIVE = 6,
    MENU_MONEY_REFRESH = 7,
}
