public class GeneralExchangeMediator : BaseMediator
{
	public GeneralExchangeMediator(){}

	protected override void InitMediator()
	{
		NAME = "general_exchange";
        LUAName = "general_exchange";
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
