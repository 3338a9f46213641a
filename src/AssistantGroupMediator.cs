/*
 * Mediator named assistant_group with the AssistantGroupModel singleton as model data. It routes
 * type 83 messages to serviceDataAnalyse, bound to the object mInstance holds when registration
 * runs.
 */
using UnityEngine;

// 助阵队伍 controller
public class AssistantGroupMediator : BaseMediator
{
	public AssistantGroupMediator()
	{
	
	}
	protected override void InitMediator()
	{
		NAME = "assistant_group";
		LUAName = "assistant_group";
		
		ModelData = new object[1]{AssistantGroupModel.GetInstance()};
		base.InitMediator();
	}
	
	protected override void CRegisterAllNotification()
	{
		base.CRegisterAllNotification();
		LNetManager.GetInstance().RegisterRecvHandle(byte.Parse("83"), new RecvHandle(AssistantGroupModel.mInstance.serviceDataAnalyse));
	}
}
