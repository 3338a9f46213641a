public class PlayTipsMediator : BaseMediator
{
	public PlayTipsMediator(){}

	protected override void InitMediator()
	{
		NAME = "playTips";
        LUAName = "playTips";
        ModelData = new object[1]
        {
            PlayTipsModel.GetInstance()
        };

		base.InitMediator();
	}

	// Register all event listener here
	// Message common RegisterMediator and Event will Execute
	protected override void CRegisterAllNotification()
	{
		base.CRegisterAllNotification();
	}
	
}
