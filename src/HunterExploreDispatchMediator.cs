/*
 * A mediator that sets NAME and LUAName to "hunterExploreDispatch" and gives the shared
 * HunterExploreDataModel instance as its model data. All three are assigned before the base
 * InitMediator call, and it adds no notifications of its own.
 */
using StaticDataManager;
using LuaInterface;
internal class HunterExploreDispatchMediator : BaseMediator
{
    public HunterExploreDispatchMediator()
        : base()
    {
    }
    protected override void InitMediator()
    {
        NAME = "hunterExploreDispatch";
        LUAName = "hunterExploreDispatch";
        ModelData = new object[] { HunterExploreDataModel.Instance };
        base.InitMediator();
    }
    protected override void CRegisterAllNotification()
    {
        base.CRegisterAllNotification();
    }
}
