/*
 * Mediator named arena_battle_check_rank that uses the ArenaBattleCheckRankModel singleton as
 * model data, set before the base call.
 */
using UnityEngine;

// 查看排行榜 controller
public class ArenaBattleCheckRankMediator : BaseMediator
{
	public ArenaBattleCheckRankMediator()
	{
	
	}
	protected override void InitMediator()
	{
		NAME = "arena_battle_check_rank";
		LUAName = "arena_battle_check_rank";
		
		ModelData = new object[1]{ArenaBattleCheckRankModel.GetInstance()};
		base.InitMediator();
	}
	
	protected override void CRegisterAllNotification()
	{
		base.CRegisterAllNotification();
	}
}
