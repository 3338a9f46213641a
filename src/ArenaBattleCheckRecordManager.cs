/*
 * View that sets IsDestroy to false before base InitUI; its update only calls the base.
 */
using UnityEngine;

// 查看战斗记录 View
public class ArenaBattleCheckRecordManager : BaseUIView
{
	public ArenaBattleCheckRecordManager()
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
