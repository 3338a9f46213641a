/// <summary>
/// Binds the little_helper_detail view and Lua script to the LittleHelperDetailModel singleton and
/// registers only the base class's notifications.
/// </summary>
public class LittleHelperDetailMediator : BaseMediator
{

    // Use this for initialization
    protected override void InitMediator()
    {
        NAME = "little_helper_detail";
        LUAName = "little_helper_detail";
        ModelData = new object[] { LittleHelperDetailModel.GetInstance() };
        base.InitMediator();
    }

    protected override void CRegisterAllNotification()
    {
        base.CRegisterAllNotification();

    }
}
