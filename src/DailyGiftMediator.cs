/*
 * Mediator named dailyGift that uses the DailyGiftModel singleton as model data; notification
 * registration is left entirely to the base.
 */
using UnityEngine;

class DailyGiftMediator : BaseMediator{

	public DailyGiftMediator()
	{
		
	}
	protected override void InitMediator()
	{
		NAME = "dailyGift";
		LUAName = "dailyGift";
		
		ModelData = new object[1]{DailyGiftModel.Instance};
		base.InitMediator();
	}
	
	protected override void CRegisterAllNotification()
	{
		base.CRegisterAllNotification();
	}
}
