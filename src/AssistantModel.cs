/*
 * Lazily created singleton; InitData runs once on first creation and has an empty body.
 */
using UnityEngine;

// 首界面-助阵头像选择界面  model
public class AssistantModel
{
	public AssistantModel()
	{
	}
	
	private static AssistantModel mInstance = null;
	public static AssistantModel GetInstance()
	{	
		if(mInstance == null)
		{
			mInstance = new AssistantModel();
			mInstance.InitData();
		}		
		return mInstance;
	}
	public void InitData()
	{
	}

}
