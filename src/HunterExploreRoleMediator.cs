/*
 * A mediator that sets NAME and LUAName to "hunterExploreRole" and gives the shared
 * HunterExploreDataModel instance as its model data. All three are assigned before the base
 * InitMediator call, and it adds no notifications.
 */
using StaticDataManager;
using LuaInterface;
internal class HunterExploreRoleMediator : BaseMediator
{
    public HunterExploreRoleMediator() : base()
    {
    }
    protected override void InitMediator()
    {
        NAME = "hunterExploreRole";
        LUAName = "hunterExploreRole";
        ModelData = new object[]{HunterExploreDataModel.Instance};
        base.InitMediator();
    }
    protected override void CRegisterAllNotification()
    {
        base.CRegisterAllNotification();
    }
}
