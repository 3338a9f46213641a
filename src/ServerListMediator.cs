/// <summary>
/// Binds the denglu_fuwuqi view and Lua script to the ServerListModel singleton.
/// </summary>
public class ServerListMediator : BaseMediator {
    protected override void InitMediator()
    {
        NAME = "denglu_fuwuqi";
        LUAName = "denglu_fuwuqi";
        ModelData = new object[] { ServerListModel.GetInstance() };
        base.InitMediator();
    }
}
