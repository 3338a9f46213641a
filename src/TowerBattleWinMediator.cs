/*
 * Binds the tower_battle_win Lua view to the TowerBattleWinModel singleton and registers only the
 * base notifications.
 */
using UnityEngine;
using LuaInterface;

public class TowerBattleWinMediator : BaseMediator
{

    protected override void InitMediator()
    {
        NAME = "tower_battle_win";
        LUAName = "tower_battle_win";
        ModelData = new object[] { TowerBattleWinModel.GetInstance() };
        base.InitMediator();
    }

    protected override void CRegisterAllNotification()
    {
        base.CRegisterAllNotification();
    }
}
