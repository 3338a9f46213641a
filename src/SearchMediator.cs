public class SearchMediator : BaseMediator
{
	public SearchMediator(){}

	protected override void InitMediator()
	{
		NAME = "searchui";
        LUAName = "searchui";

        base.InitMediator();
    }

	// Register all event listener here
	// Message common RegisterMediator and Event will Execute
	protected override void CRegisterAllNotification()
	{
		base.CRegisterAllNotification();
	}
}
