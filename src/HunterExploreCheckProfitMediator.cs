/*
 * A mediator that sets NAME and LUAName to "hunterExploreCheckProfit" and gives the shared
 * HunterExploreDataModel instance as its model data. All three are assigned before the base
 * InitMediator call, and it adds no notifications of its own.
 */
using StaticDataManager;
using LuaInterface;
internal class HunterExploreCheckProfitMediator : BaseMediator
{
    public HunterExploreCheckProfitMediator()
        : base()
    {
    }
    protected override void InitMediator()
    {
        NAME = "hunterExploreCheckProfit";
        LUAName = "hunterExploreCheckProfit";
        ModelData = new object[] { HunterExploreDataModel.Instance };
        base.InitMediator();
    }
    protected override void CRegisterAllNotification()
    {
        base.CRegisterAllNotification();
    }
}
