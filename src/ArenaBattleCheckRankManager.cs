/*
 * View that sets IsDestroy to false before base InitUI; its update only calls the base.
 */
using UnityEngine;

// 查看排行榜 View
public class ArenaBattleCheckRankManager : BaseUIView
{
	public ArenaBattleCheckRankManager()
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
