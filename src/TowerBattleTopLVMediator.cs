/*
 * Binds the tower_battle_top_lv Lua view to the same TowerBattleModel singleton the main tower
 * view uses; it adds no packet handlers of its own.
 */
using UnityEngine;
using LuaInterface;

public class TowerBattleTopLVMediator : BaseMediator
{

    protected override void InitMediator()
    {
        NAME = "tower_battle_top_lv";
        LUAName = "tower_battle_top_lv";
        ModelData = new object[] { TowerBattleModel.GetInstance() };
        base.InitMediator();
    }

    protected override void CRegisterAllNotification()
    {
        base.CRegisterAllNotification();
    }
}
