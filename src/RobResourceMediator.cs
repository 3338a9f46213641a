/*
 * Sets up the robResource mediator under one name on both the C# and Lua sides. It passes the
 * shared RobResourceModel singleton as its model data before the base setup runs.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;

public class RobResourceMediator : BaseMediator
{
    protected override void InitMediator()
    {
        NAME = "robResource";
        LUAName = "robResource";
        // GetInstance creates the model and loads its table on the first call, so the data is in
        // place here.
        ModelData = new object[] { RobResourceModel.GetInstance()};
        base.InitMediator();
    }

    protected override void CRegisterAllNotification()
    {
        base.CRegisterAllNotification();
    }
}
