public class SendMoneyMediator : BaseMediator
{
	public SendMoneyMediator(){}

	protected override void InitMediator()
	{
		NAME = "send_money";
        LUAName = "send_money";
        ModelData = new object[2]
        {
            OpActivitiesModel.GetInstance(),null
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
