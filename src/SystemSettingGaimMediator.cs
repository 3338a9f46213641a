/*
 * Backs the rename Lua view on the shared settings singleton. It registers two packet readers: one
 * turns the rename reply into a bool on the model, the other passes a name read from the packet
 * straight to the view.
 */
using UnityEngine;
using LuaInterface;

public class SystemSettingGaimMediator : BaseMediator
{
    protected override void InitMediator()
    {
        NAME = "systemSetting_gaiming";
        LUAName = "systemSetting_gaiming";
        ModelData = new object[] { SystemSettingModel.GetInstance() };
        base.InitMediator();
    }

    protected override void CRegisterAllNotification()
    {
        base.CRegisterAllNotification();
        LNetManager.GetInstance().RegisterRecvHandle(byte.Parse("56"), systemSettingReName);
        LNetManager.GetInstance().RegisterRecvHandle(byte.Parse("69"), systemSettingRandomName);
    }

    private void systemSettingReName(Packet b2o)
    {
        // The flag is reset first, so any reply byte other than 1 (for example 0 or 2) reports
        // failure. The same bool is both stored and sent.
        SystemSettingModel.GetInstance().Rename_result = false;
        byte result = b2o.readByte();
        if (result == 1)
        {
            SystemSettingModel.GetInstance().Rename_result = true;
        }

        UIManager.GetInstance().SendNotification("systemSetting_gaiming", b2o.policyId.ToString(), SystemSettingModel.GetInstance().Rename_result);
    }

    private void systemSettingRandomName(Packet b2o)
    {
        // The whole payload is one string, sent to the view under SHOW_VIEW.
        string name = b2o.readString();
        UIManager.GetInstance().SendNotification("systemSetting_gaiming", "SHOW_VIEW", name);
    }
}
