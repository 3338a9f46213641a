/*
 * Mediator for the ModulesLibs.COMMON_TEXT module, used as both NAME and LUAName. Before
 * base.InitMediator runs, it sets ModelData to OpActivitiesModel.GetInstance() followed by null.
 * Notification registration only calls the base.
 */
using PureMVC.Interfaces;
public class CommonTextMediator : BaseMediator {
    protected override void InitMediator()
    {
        NAME = ModulesLibs.COMMON_TEXT;
        LUAName = ModulesLibs.COMMON_TEXT;
        ModelData = new object[]
        {
            OpActivitiesModel.GetInstance(),
            null,
        };
        base.InitMediator();
    }

	protected override void CRegisterAllNotification ()
	{
		base.CRegisterAllNotification ();
	}
}
