public class SignIn7DayMediator : BaseMediator
{
	public SignIn7DayMediator(){}

	protected override void InitMediator()
	{
		NAME = "signIn7Day";
        LUAName = "signIn7Day";

        base.InitMediator();
    }

	// Register all event listener here
	// Message common RegisterMediator and Event will Execute
	protected override void CRegisterAllNotification()
	{
		base.CRegisterAllNotification();
	}
}
