/*
 * Mediator named assistant that uses the AssistantModel singleton as model data, set before the
 * base initialisation runs.
 */
using UnityEngine;

// 首界面-助阵头像选择界面  controller
public class AssistantMediator : BaseMediator
{
	public AssistantMediator()
	{
	
	}
	protected override void InitMediator()
	{
		NAME = "assistant";
		LUAName = "assistant";
		
		ModelData = new object[1]{AssistantModel.GetInstance()};
		base.InitMediator();
	}
	
	protected override void CRegisterAllNotification()
	{
		base.CRegisterAllNotification();
	}
}
