public class RebirthMediator : BaseMediator
{
	public RebirthMediator(){}

	protected override void InitMediator()
	{
		NAME = "rebirthui";
        LUAName = "rebirthui";

        base.InitMediator();
    }

	// Register all event listener here
	// Message common RegisterMediator and Event will Execute
	protected override void CRegisterAllNotification()
	{
		base.CRegisterAllNotification();
	}
}
