/*
 * View that sets IsDestroy to false before base InitUI; its update only defers.
 */
using UnityEngine;

// 竞技场首界面 View
public class ArenaBattleManager : BaseUIView
{
	public ArenaBattleManager()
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
