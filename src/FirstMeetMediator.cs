/*
 * Mediator for the ModulesLibs.FIRST_MEET module, used as both NAME and LUAName. Before
 * base.InitMediator runs, it sets ModelData to OpActivitiesModel.GetInstance() followed by null.
 * Notification registration only calls the base.
 */
using PureMVC.Interfaces;
public class FirstMeetMediator : BaseMediator {

    protected override void InitMediator()
    {
        NAME = ModulesLibs.FIRST_MEET;
        LUAName = ModulesLibs.FIRST_MEET;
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
