/*
 * Binds the tower_gs_low Lua view to the TowerGsLowModel singleton and registers only the base
 * notifications.
 */
using UnityEngine;
using LuaInterface;

public class TowerGsLowMediator : BaseMediator
{

    protected override void InitMediator()
    {
        NAME = "tower_gs_low";
        LUAName = "tower_gs_low";
        ModelData = new object[] { TowerGsLowModel.GetInstance() };
        base.InitMediator();
    }

    protected override void CRegisterAllNotification()
    {
        base.CRegisterAllNotification();
    }
}
