/*
 * A mediator that sets NAME and LUAName to "hunterExploreDst" and gives the shared
 * HunterExploreDstDataModel instance as its model data. All three are assigned before the base
 * InitMediator call, and it adds no notifications of its own.
 */
using LuaInterface;
using StaticDataManager;
internal class HunterExploreDstMediator : BaseMediator
{
    public HunterExploreDstMediator()
        : base()
    {
    }
    protected override void InitMediator()
    {
        NAME = "hunterExploreDst";
        LUAName = "hunterExploreDst";
        ModelData = new object[] { HunterExploreDstDataModel.Instance };
        base.InitMediator();
    }
    protected override void CRegisterAllNotification()
    {
        base.CRegisterAllNotification();
    }
}
