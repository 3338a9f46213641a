/*
 * View that sets IsDestroy to false before base InitUI; its update only calls the base.
 */
using UnityEngine;

// 挑战对手界面 View
public class ArenaBattleChooseRivalManager : BaseUIView
{
	public ArenaBattleChooseRivalManager()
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
