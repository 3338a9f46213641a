/*
 * Mediator for the ModulesLibs.CAT_DIAMOND module, used as both NAME and LUAName. Before
 * base.InitMediator runs, it sets ModelData to OpActivitiesModel.GetInstance() followed by null.
 * Notification registration only calls the base.
 */
using PureMVC.Interfaces;
public class CatDiamondMediator : BaseMediator {

    protected override void InitMediator()
    {
        NAME = ModulesLibs.CAT_DIAMOND;
        LUAName = ModulesLibs.CAT_DIAMOND;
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
