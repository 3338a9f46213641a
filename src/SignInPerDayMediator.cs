public class SignInPerDayMediator : BaseMediator
{
	public SignInPerDayMediator(){}

	protected override void InitMediator()
	{
		NAME = "signInPerDay";
        LUAName = "signInPerDay";

        base.InitMediator();
    }

	// Register all event listener here
	// Message common RegisterMediator and Event will Execute
	protected override void CRegisterAllNotification()
	{
		base.CRegisterAllNotification();
	}
}
