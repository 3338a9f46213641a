/// <summary>
/// Binds the mainMenu_fetter view and Lua script to the shared MainMenuModel singleton, registering
/// only the base class's notifications.
/// </summary>
public class MainMenuFetterMediator : BaseMediator
{

	// Use this for initialization
	protected override void InitMediator()
    {
        NAME = "mainMenu_fetter";
        LUAName = "mainMenu_fetter";
        ModelData = new object[] { MainMenuModel.GetInstance() };
        base.InitMediator();
	}

    protected override void CRegisterAllNotification()
    {
        base.CRegisterAllNotification();

    }
}
