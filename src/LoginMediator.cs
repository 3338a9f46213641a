/*
 * Mediator for the denglu login view. It binds LoginModel and ServerListModel, registers one
 * network handler per packet id, and relays each reply to the view as a notification on NAME whose
 * type is that packet id as a string. A role-list reply chains into either a create-role request
 * (19) or an enter-game request (16). The 16 reply loads the role into Leader.Instance before the
 * view is told.
 */
using UnityEngine;
using LuaInterface;

public class LoginMediator : BaseMediator
{

    // Use this for initialization
    protected override void InitMediator()
    {
        NAME = "denglu";
        LUAName = "denglu";
        ModelData = new object[] { LoginModel.GetInstance(), ServerListModel.GetInstance() };
        base.InitMediator();
    }

    protected override void CRegisterAllNotification()
    {
        base.CRegisterAllNotification();

        LNetManager.GetInstance().RegisterRecvHandle((byte.Parse("0")), loginFailed);

        LNetManager.GetInstance().RegisterRecvHandle((byte.Parse("1")), loginSuccessed);

        LNetManager.GetInstance().RegisterRecvHandle((byte.Parse("5")), registerFailed);

        LNetManager.GetInstance().RegisterRecvHandle((byte.Parse("4")), registerSuccessed);

        LNetManager.GetInstance().RegisterRecvHandle((byte.Parse("7")), modifyAccount);

        LNetManager.GetInstance().RegisterRecvHandle(byte.Parse("18"), getRoleList);

        LNetManager.GetInstance().RegisterRecvHandle((byte.Parse("16")), enterGameSuccessed);

        LNetManager.GetInstance().RegisterRecvHandle((byte.Parse("32")), GetBagInfo);

    }

    /// <summary>
    /// ReadNet fills ServerListModel before the view is notified, so the view's handler can already
    /// read the server list and key.
    /// </summary>
    private void loginSuccessed(Packet b2o)
    {
        ServerListModel.GetInstance().ReadNet(b2o);

        UIManager.GetInstance().SendNotification(NAME, "1", null);
    }

    private void loginFailed(Packet b2o)
    {
        string str = b2o.readString();
        UIManager.GetInstance().SendNotification(NAME, "0", str);
    }

    private void registerFailed(Packet b2o)
    {
        string str = b2o.readString();
        UIManager.GetInstance().SendNotification(NAME, "5", str);
    }

    /// <summary>
    /// The view receives an object[] holding the name and then the password, read from the packet
    /// in that order.
    /// </summary>
    private void registerSuccessed(Packet b2o)
    {
        string name = b2o.readString();
        string password = b2o.readString();
        Debuger.Log("  name:(" + name + ").");
        UIManager.GetInstance().SendNotification(NAME, "4", new object[] { name, password });
    }

    /// <summary>
    /// The packet holds a result byte and a string; the view gets [result, name], with result
    /// widened to an int.
    /// </summary>
    private void modifyAccount(Packet b2o)
    {
        int result = b2o.readByte();
        string name = string.Empty;
        if (result == 0)
        {
            name = b2o.readString();
        }
        else
        {
            name = b2o.readString();
        }

        UIManager.GetInstance().SendNotification(NAME, "7", new object[] { result, name });
    }

    private void GetBagInfo(Packet packet)
    {
        BagData.Instance.packageBagInfo(packet);
    }

    /// <summary>
    /// With zero roles it asks the server to create one, otherwise it enters the game; the uuid
    /// loop only logs.
    /// </summary>
    private void getRoleList(Packet b2o)
    {
        RoleList roleList = new RoleList(b2o);
        for (int i = 0; i < roleList.roleCount; ++i)
        {
            Debuger.Log("uuid[" + i + "]:" + roleList.uuidList[i]);
        }

        if (roleList.roleCount == 0)
        {
            createNewRole();
        }
        else
        {
            enterGame();
        }
    }

    private void createNewRole()
    {
        Packet packet = new Packet();
        packet.BeginPacket(int.Parse("19"));
        packet.EndPacket();
        LNetManager.GetInstance().Send(packet);
    }

    /// <summary>
    /// Sends packet 16 carrying the current RoleList.CurUUID as its only field.
    /// </summary>
    private void enterGame()
    {
        Packet packet = new Packet();
        packet.BeginPacket(int.Parse("16"));
        packet.writeString(RoleList.CurUUID);
        packet.EndPacket();
        LNetManager.GetInstance().Send(packet);
    }

    /// <summary>
    /// Leader.Instance is filled and the SDK is given the game info before the view receives
    /// notification 16.
    /// </summary>
    private void enterGameSuccessed(Packet b2o)
    {
        S2C_Role s2c_Role = new S2C_Role(b2o);
        s2c_Role.copyData(Leader.Instance);
        SDKManager.GetInstance().SubmitGameInfo();
        UIManager.GetInstance().SendNotification(NAME, "16", null);
    }

}
