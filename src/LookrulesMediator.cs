/// <summary>
/// Registers the lookrules view and Lua script with a model array whose single entry is null,
/// adding no handlers.
/// </summary>
public class LookrulesMediator : BaseMediator
{

    // Use this for initialization
    protected override void InitMediator()
    {
        NAME = "lookrules";
        LUAName = "lookrules";

        ModelData = new object[] { null };
        base.InitMediator();
    }

    protected override void CRegisterAllNotification()
    {
        base.CRegisterAllNotification();

    }
}
