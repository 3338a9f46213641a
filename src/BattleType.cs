/*
 * Integer codes for battle modes; no constant uses 4, so the values jump from 3 to 5.
 */
using UnityEngine;


// 战斗类型
public class BattleType
{
    public const int TEST = 0;
    public const int MAP_STAGE = 1;     //主城
    public const int WORLD_BOSS = 2;    //世界
    public const int SKY_ARENA = 3;     //竞技酒馆
    public const int TOWER = 5;
    public const int LABBER_ARENA = 6;
    public const int FRIEND = 7;
    public const int TRIPLE = 8;
    public const int GUILD_STAGE = 9;
    public const int MAZE_BATTLE = 10;
}
