/// <summary>
/// Binds the little_helper view and Lua script to the LittleHelperModel singleton and adds no
/// handlers beyond the base ones.
/// </summary>
public class LittleHelperMediator : BaseMediator
{

    // Use this for initialization
    protected override void InitMediator()
    {
        NAME = "little_helper";
        LUAName = "little_helper";
        ModelData = new object[] { LittleHelperModel.GetInstance() };
        base.InitMediator();
    }

    protected override void CRegisterAllNotification()
    {
        base.CRegisterAllNotification();

    }
}
