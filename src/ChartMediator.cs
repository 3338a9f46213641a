/*
 * Named chart, with the model from ChartModel.GetInstance as its only model data, created on first
 * call. Notification registration adds nothing beyond the base.
 */
using cambrian.Net;

public class ChartMediator : BaseMediator
{
    public ChartMediator()
    {
    }

    protected override void InitMediator()
    {
        NAME = "chart";
        LUAName = "chart";
        ModelData = new object[]{ChartModel.GetInstance()};
        base.InitMediator();
    }

    protected override void CRegisterAllNotification()
    {
        base.CRegisterAllNotification();
    }
}
