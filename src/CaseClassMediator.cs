/*
 * Mediator for the ModulesLibs.CASE_CLASS module, used as both NAME and LUAName. Before
 * base.InitMediator runs, it sets ModelData to OpActivitiesModel.GetInstance() followed by null.
 * Notification registration only calls the base.
 */
using PureMVC.Interfaces;
public class CaseClassMediator : BaseMediator {

    protected override void InitMediator()
    {
        NAME = ModulesLibs.CASE_CLASS;
        LUAName = ModulesLibs.CASE_CLASS;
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
