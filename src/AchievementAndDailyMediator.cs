/*
 * Mediator named achievement_and_daily that uses the AchievementAndDailyModel singleton as model
 * data; all three fields are set before base initialisation runs.
 */
using UnityEngine;
class AchievementAndDailyMediator : BaseMediator{

	public AchievementAndDailyMediator()
	{
		
	}
	protected override void InitMediator()
	{
		NAME = "achievement_and_daily";
		LUAName = "achievement_and_daily";
		
		ModelData = new object[1]{AchievementAndDailyModel.Instance};
		base.InitMediator();
	}
	
	protected override void CRegisterAllNotification()
	{
		base.CRegisterAllNotification();
	}
}
