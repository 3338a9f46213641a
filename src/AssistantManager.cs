/*
 * View that sets IsDestroy to false before base InitUI; its update only calls the base.
 */
using UnityEngine;

// 首界面-助阵头像选择界面  View
public class AssistantManager : BaseUIView
{
	public AssistantManager()
	{
	
	}
	
	public override void InitUI (string modelName)
	{
		IsDestroy = false;
		base.InitUI (modelName);
	}
	protected override void UpdateExcute ()
	{
		base.UpdateExcute ();
	}
}
