/*
 * Mediator named arena_battle_win that uses the ArenaBattleWinModel singleton as model data, set
 * before the base initialisation.
 */
using UnityEngine;

// 战斗胜利界面  controller
public class ArenaBattleWinMediator : BaseMediator
{
	public ArenaBattleWinMediator()
	{
	
	}
	protected override void InitMediator()
	{
		NAME = "arena_battle_win";
		LUAName = "arena_battle_win";
		
		ModelData = new object[1]{ArenaBattleWinModel.GetInstance()};
		base.InitMediator();
	}
	
	protected override void CRegisterAllNotification()
	{
		base.CRegisterAllNotification();
	}
}
