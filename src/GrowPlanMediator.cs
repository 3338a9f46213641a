public class GrowPlanMediator : BaseMediator
{
	public GrowPlanMediator(){}

	protected override void InitMediator()
	{
		NAME = "grow_plan";
        LUAName = "grow_plan";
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
