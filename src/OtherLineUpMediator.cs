public class OtherLineUpMediator : BaseMediator
{
	public OtherLineUpMediator(){}

	protected override void InitMediator()
	{
		NAME = "othersLineUpInfo";
        LUAName = "othersLineUpInfo";
        ModelData = new object[1]
        {
            OtherLineUpModel.GetInstance()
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
