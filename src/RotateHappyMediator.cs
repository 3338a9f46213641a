public class RotateHappyMediator : BaseMediator
{
	public RotateHappyMediator(){}

	protected override void InitMediator()
	{
		NAME = "rotate_happy";
        LUAName = "rotate_happy";
        ModelData = new object[2]
        {
            OpActivitiesModel.GetInstance() ,null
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
