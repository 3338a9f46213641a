/*
 * Mediator for the ModulesLibs.CDKEY module, used as both NAME and LUAName. Before base setup it
 * sets ModelData to OpActivitiesModel.GetInstance() followed by null. Notification registration
 * only defers to the base.
 */
using PureMVC.Interfaces;
public class CDKEYMediator : BaseMediator {

    protected override void InitMediator()
    {
        NAME = ModulesLibs.CDKEY;
        LUAName = ModulesLibs.CDKEY;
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
