/*
 * Binds the vip Lua view to the VipModel singleton and registers only the base notifications.
 */
using UnityEngine;
using LuaInterface;

public class VipMediator : BaseMediator
{

    protected override void InitMediator()
    {
        NAME = "vip";
        LUAName = "vip";
        ModelData = new object[] { VipModel.GetInstance() };
        base.InitMediator();
    }

    protected override void CRegisterAllNotification()
    {
        base.CRegisterAllNotification();
    }
}
