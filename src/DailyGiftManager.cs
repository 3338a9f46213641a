/*
 * View that sets IsDestroy to false before base InitUI runs; its update only calls the base.
 */
using UnityEngine;

public class DailyGiftManager : BaseUIView
{
	public DailyGiftManager ()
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
