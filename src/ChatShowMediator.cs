/// <summary>
/// Named chatShow, with ChatMainModel.GetInstance as its model data; this is the model that
/// ChatMainMediator adds incoming chats to. Registration adds nothing to the base.
/// </summary>
public class ChatShowMediator : BaseMediator
{
           
    public ChatShowMediator() 
    {
    }

    protected override void InitMediator()
    {
        NAME = "chatShow";
        LUAName = "chatShow";
        ModelData = new object[]{ChatMainModel.GetInstance()};
        base.InitMediator();
    }

    protected override void CRegisterAllNotification()
    {
        base.CRegisterAllNotification();
    }
}
