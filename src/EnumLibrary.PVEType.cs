/*
 * PvE battle kinds, compared with BattleApp.BattleModel: WORLD_BOSS is BattleType.WORLD_BOSS (2).
 */
namespace EnumLibrary
{
    public enum PVEType
    {
        WORLD_BOSS = 2,
    }
}
