/*
 * A mediator that sets NAME and LUAName to "hunterExplore" and, like the Dst mediator, gives
 * HunterExploreDstDataModel.Instance as its model data. Both are set before the base InitMediator
 * call.
 */
using LuaInterface;
using StaticDataManager;
internal class HunterExploreMediator : BaseMediator
{
    public HunterExploreMediator()
        : base()
    {
    }
    protected override void InitMediator()
    {
        NAME = "hunterExplore";
        LUAName = "hunterExplore";
        ModelData = new object[] { HunterExploreDstDataModel.Instance};
        base.InitMediator();
    }
    protected override void CRegisterAllNotification()
    {
        base.CRegisterAllNotification();
    }
}
