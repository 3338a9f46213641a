/*
 * Binds the systemSetting_kefuxinxi Lua view to the shared SystemSettingModel singleton and adds
 * no packet handlers beyond the base ones.
 */
using UnityEngine;
using LuaInterface;

public class SystemSettingKefuMediator : BaseMediator
{
    protected override void InitMediator()
    {
        NAME = "systemSetting_kefuxinxi";
        LUAName = "systemSetting_kefuxinxi";
        ModelData = new object[] { SystemSettingModel.GetInstance() };
        base.InitMediator();
    }

    protected override void CRegisterAllNotification()
    {
        base.CRegisterAllNotification();
    }
}
