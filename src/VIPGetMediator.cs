public class VIPGetMediator : BaseMediator
{
	public VIPGetMediator(){}

	protected override void InitMediator()
	{
		NAME = "vip_get";
        LUAName = "vip_get";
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
