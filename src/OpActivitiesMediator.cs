public class OpActivitiesMediator : BaseMediator
{
	public OpActivitiesMediator(){}

	protected override void InitMediator()
	{
		NAME = "opActivities";
        LUAName = "opActivities";

        base.InitMediator();
    }

	// Register all event listener here
	// Message common RegisterMediator and Event will Execute
	protected override void CRegisterAllNotification()
	{
		base.CRegisterAllNotification();
	}
}
