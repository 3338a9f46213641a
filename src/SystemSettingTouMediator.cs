/*
 * Binds the systemSetting_huantouxiang Lua view to the shared SystemSettingModel singleton and
 * registers only the base notifications.
 */
using UnityEngine;
using LuaInterface;

public class SystemSettingTouMediator : BaseMediator
{
    protected override void InitMediator()
    {
        NAME = "systemSetting_huantouxiang";
        LUAName = "systemSetting_huantouxiang";
        ModelData = new object[] { SystemSettingModel.GetInstance() };
        base.InitMediator();
    }

    protected override void CRegisterAllNotification()
    {
        base.CRegisterAllNotification();
    }
}
