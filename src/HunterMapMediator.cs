/// <summary>
/// Ties the hunterMap screen and Lua script to the HunterMapModel singleton, whose first
/// GetInstance call loads the map table.
/// </summary>
public class HunterMapMediator : BaseMediator
{
    public HunterMapMediator()
    {
        
    }

    protected override void InitMediator()
    {
        NAME = "hunterMap";
        LUAName = "hunterMap";
        ModelData = new object[1] { HunterMapModel.GetInstance() };
        base.InitMediator();
    }

    protected override void CRegisterAllNotification()
    {
        base.CRegisterAllNotification();
    }
}
