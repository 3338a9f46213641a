/*
 * View that clears IsDestroy and IsOpenTweener before base InitUI; its update only calls the base.
 */
using UnityEngine;

// 助阵队伍界面  View
public class AssistantGroupManager : BaseUIView
{
	public AssistantGroupManager()
	{
	
	}
	
	public override void InitUI (string modelName)
	{
		IsDestroy = false;
		IsOpenTweener = false;
		base.InitUI (modelName);
	}
	protected override void UpdateExcute ()
	{
		base.UpdateExcute ();
	}
}
