public class MemberWelfareMediator : BaseMediator
{
	public MemberWelfareMediator(){}

	protected override void InitMediator()
	{
		NAME = "member_welfare";
		LUAName = "member_welfare";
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
