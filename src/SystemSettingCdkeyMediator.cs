/*
 * Binds the systemSetting_cdkey Lua view to the shared SystemSettingModel singleton and registers
 * no packet handlers beyond the base ones.
 */
using UnityEngine;
using LuaInterface;

public class SystemSettingCdkeyMediator : BaseMediator
{
    protected override void InitMediator()
    {
        NAME = "systemSetting_cdkey";
        LUAName = "systemSetting_cdkey";
        ModelData = new object[] { SystemSettingModel.GetInstance() };
        base.InitMediator();
    }

    protected override void CRegisterAllNotification()
    {
        base.CRegisterAllNotification();
    }
}
