/*
 * Mediator named arena_battle_lose that uses the ArenaBattleLoseModel singleton as model data, set
 * before the base call.
 */
using UnityEngine;

// 战斗失败  controller
public class ArenaBattleLoseMediator : BaseMediator
{
	public ArenaBattleLoseMediator()
	{
	
	}
	protected override void InitMediator()
	{
		NAME = "arena_battle_lose";
		LUAName = "arena_battle_lose";
		
		ModelData = new object[1]{ArenaBattleLoseModel.GetInstance()};
		base.InitMediator();
	}
	
	protected override void CRegisterAllNotification()
	{
		base.CRegisterAllNotification();
	}
}
