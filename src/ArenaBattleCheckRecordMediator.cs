/*
 * Mediator named arena_battle_check_record that uses the ArenaBattleCheckRecordModel singleton as
 * model data, set before the base call.
 */
using UnityEngine;

// 查看战斗记录 controller
public class ArenaBattleCheckRecordMediator : BaseMediator
{
	public ArenaBattleCheckRecordMediator()
	{
	
	}
	protected override void InitMediator()
	{
		NAME = "arena_battle_check_record";
		LUAName = "arena_battle_check_record";
		
		ModelData = new object[1]{ArenaBattleCheckRecordModel.GetInstance()};
		base.InitMediator();
	}
	
	protected override void CRegisterAllNotification()
	{
		base.CRegisterAllNotification();
	}
}
