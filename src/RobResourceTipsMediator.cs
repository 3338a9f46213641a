/*
 * Sets up the robResourceTips mediator under one name on both the C# and Lua sides. It passes the
 * same RobResourceModel singleton as the robResource mediator, so both views share one data table.
 */
using PureMVC.Interfaces;
using PureMVC.Patterns;

public class RobResourceTipsMediator : BaseMediator
{
    protected override void InitMediator()
    {
        NAME = "robResourceTips";
        LUAName = "robResourceTips";
        ModelData = new object[] { RobResourceModel.GetInstance() };
        base.InitMediator();
    }

    protected override void CRegisterAllNotification()
    {
        base.CRegisterAllNotification();
    }
}
