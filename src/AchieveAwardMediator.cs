/*
 * Mediator named achievementAward that uses the AchieveDataModel singleton as model data; NAME,
 * LUAName and ModelData are set before the base call.
 */
using UnityEngine;

class AchieveAwardMediator : BaseMediator{

	public AchieveAwardMediator()
	{
		
	}
	protected override void InitMediator()
	{
		NAME = "achievementAward";
		LUAName = "achievementAward";
		
		ModelData = new object[1]{AchieveDataModel.Instance};
		base.InitMediator();
	}
	
	protected override void CRegisterAllNotification()
	{
		base.CRegisterAllNotification();
	}
}
