/// <summary>
/// Binds the mainMenu_adventure view and Lua script to the shared MainMenuModel singleton,
/// registering only the base class's notifications.
/// </summary>
public class MainMenuAdventureMediator : BaseMediator
{

	// Use this for initialization
	protected override void InitMediator()
    {
        NAME = "mainMenu_adventure";
        LUAName = "mainMenu_adventure";
        ModelData = new object[] { MainMenuModel.GetInstance() };
        base.InitMediator();
	}

    protected override void CRegisterAllNotification()
    {
        base.CRegisterAllNotification();

    }
}
