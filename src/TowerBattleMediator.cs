/*
 * Binds the tower_battle Lua view to the TowerBattleModel singleton and routes one packet id to
 * that model's tower_battle_data_analyse decoder.
 */
using UnityEngine;
using LuaInterface;

public class TowerBattleMediator : BaseMediator
{

    protected override void InitMediator()
    {
        NAME = "tower_battle";
        LUAName = "tower_battle";
        ModelData = new object[] { TowerBattleModel.GetInstance() };
        base.InitMediator();
    }

    protected override void CRegisterAllNotification()
    {
        base.CRegisterAllNotification();
        LNetManager.GetInstance().RegisterRecvHandle(byte.Parse("74"), TowerBattleModel.mInstance.tower_battle_data_analyse);
    }
}
