/*
 * Connects the main settings Lua view to the settings singleton. It fills that singleton from the
 * server's settings packet, then broadcasts the whole model as UPDATE_SYSTEM_SETTING.
 */
using UnityEngine;
using LuaInterface;

public class SystemSettingMediator : BaseMediator
{
    protected override void InitMediator()
    {
        NAME = "systemSetting";
        LUAName = "systemSetting";
        ModelData = new object[] { SystemSettingModel.GetInstance() };
        base.InitMediator();
    }

    protected override void CRegisterAllNotification()
    {
        base.CRegisterAllNotification();
        LNetManager.GetInstance().RegisterRecvHandle(byte.Parse("55"), systemSettingRecData);
    }

    private void systemSettingRecData(Packet b2o)
    {
        // Four ints arrive in this order: particle, the packed flag mask, GaimFee and
        // achievementCount. Unpacking the mask also switches the audio channels at once.
        SystemSettingModel.GetInstance().particle = b2o.readInt();
        int recData = b2o.readInt();
        SystemSettingModel.GetInstance().IntToBool(recData);
        SystemSettingModel.GetInstance().GaimFee = b2o.readInt();
        SystemSettingModel.GetInstance().achievementCount = b2o.readInt();
        UIManager.GetInstance().SendNotification("UPDATE_SYSTEM_SETTING", SystemSettingModel.GetInstance());
    }
}
