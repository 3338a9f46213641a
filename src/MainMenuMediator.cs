    

/// <summary>
/// Runs the mainMenu Lua script under the view name mainMenuNew with the MainMenuModel singleton,
/// and answers packet 48 with notification 48 carrying a three-slot array. The first byte goes to
/// slot 0. If it is 26, two more bytes fill slots 1 and 2. Otherwise one more byte becomes false
/// when 0 and true otherwise, and slot 2 stays null, so bytes 3,5 give [3, true, null].
/// </summary>
public class MainMenuMediator : BaseMediator
{

    // Use this for initialization
    protected override void InitMediator()
    {
        NAME = "mainMenuNew";
        LUAName = "mainMenu";
        ModelData = new object[] {MainMenuModel.GetInstance() };
        base.InitMediator();
    }

    protected override void CRegisterAllNotification()
    {
        base.CRegisterAllNotification();
        LNetManager.GetInstance().RegisterRecvHandle(byte.Parse("48"), redPointUpdate);

    }

    // ---------------------------------------------------------------------
    // 48:MISC_PROTO_T_SC_UPDATE_REDPOINT
    private void redPointUpdate(Packet b2o)
    {
        object[] data = new object[3];
        data[0] = null;
        data[1] = null;
        data[2] = null;
        data[0] = b2o.readByte();
        if ((byte)data[0] == 26)
        {
            // 聊天频道，id，最后聊天记录的index
            data[1] = b2o.readByte();
            data[2] = b2o.readByte();
            UIManager.GetInstance().SendNotification("48", data);
            return;
        }

        if (b2o.readByte() == 0)
        {
            data[1] = false;
        }
        else
        {
            data[1] = true;
        }
        UIManager.GetInstance().SendNotification("48", data);
    }
}
