/*
 * Mediator named myBag with BagData.Instance as model data; it registers BagData.updateBagInfo for
 * type 37 messages before the base registrations run.
 */
using UnityEngine;
public class BagMediator : BaseMediator{
	public BagMediator(){
		
	}
	protected override void InitMediator(){
		NAME = "myBag";
		LUAName = "myBag";
		ModelData = new object[1]{BagData.Instance};
		base.InitMediator();
	}
	
	protected override void CRegisterAllNotification(){
		LNetManager.GetInstance().RegisterRecvHandle(byte.Parse("37"), new RecvHandle(BagData.updateBagInfo));
		base.CRegisterAllNotification();
	}
}
