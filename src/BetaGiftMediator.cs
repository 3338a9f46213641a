/*
 * Mediator for the ModulesLibs.BETA_GIFT module, used as both NAME and LUAName. Before base setup
 * it sets ModelData to OpActivitiesModel.GetInstance() followed by null. Notification registration
 * only calls the base.
 */
using PureMVC.Interfaces;
public class BetaGiftMediator : BaseMediator {

    protected override void InitMediator()
    {
        NAME = ModulesLibs.BETA_GIFT;
        LUAName = ModulesLibs.BETA_GIFT;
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
