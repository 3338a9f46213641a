/*
 * Named chartAdd, with the model returned by ChartModel.GetInstance as its only model data, which
 * creates it on first use. Registration adds nothing to the base.
 */
using cambrian.utils;

public class ChartAddMediator : BaseMediator
{
    public ChartAddMediator()
    {
    }

    protected override void InitMediator()
    {
        NAME = "chartAdd";
        LUAName = "chartAdd";
        ModelData = new object[]{ChartModel.GetInstance()};
        base.InitMediator();
    }

    protected override void CRegisterAllNotification()
    {
        base.CRegisterAllNotification();
    }
}
