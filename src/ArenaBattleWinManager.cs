/*
 * View that sets IsDestroy to false before base InitUI; its update only calls the base.
 */
using UnityEngine;

// 战斗胜利界面 View
public class ArenaBattleWinManager : BaseUIView
{
	public ArenaBattleWinManager()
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
