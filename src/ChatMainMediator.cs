/*
 * Named chatMain. Besides the base registrations, it subscribes GetChatInfo to incoming packets
 * with code 41. Each such packet becomes a ChatInfo that is added to ChatMainModel's list and then
 * rebroadcast as UI notification "41".
 */
using cambrian.Net;

public class ChatMainMediator : BaseMediator
{
    public ChatMainMediator() 
    {
    }

    protected override void InitMediator()
    {
        NAME = "chatMain";
        LUAName = "chatMain";
        base.InitMediator();
    }

    protected override void CRegisterAllNotification()
    {
        base.CRegisterAllNotification();
        LNetManager.GetInstance().RegisterRecvHandle(byte.Parse("41"), GetChatInfo);
    }

    private void GetChatInfo(Packet b2o)
    {
        ChatInfo info = new ChatInfo(b2o);
        ChatMainModel.GetInstance().AddChat2List(info);
        UIManager.GetInstance().SendNotification("41", info);
    }
}
