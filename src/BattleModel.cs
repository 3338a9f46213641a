/*
 * Battle kinds that BattlePreLoadManager switches BattleApp.BattleModel on (an int), so a class of int constants:
 * each is the BattleType number of that kind of battle.
 */
public class BattleModel
{
    public const int Guide = BattleType.TEST;                   // 0
    public const int MapBattle = BattleType.MAP_STAGE;          // 1
    public const int PVE = BattleType.WORLD_BOSS;               // 2
    public const int CommonPK = BattleType.SKY_ARENA;           // 3
    public const int NoLifeBattle = BattleType.TOWER;           // 5
    public const int LabberArena = BattleType.LABBER_ARENA;     // 6
    public const int Friend = BattleType.FRIEND;                // 7
    public const int ThreeXianBattle = BattleType.TRIPLE;       // 8
    public const int RefreshMonster = BattleType.GUILD_STAGE;   // 9
    public const int MazeBattle = BattleType.MAZE_BATTLE;       // 10
}
