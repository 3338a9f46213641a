/*
 * Mediator named arena_battle that uses the ArenaBattleModel singleton as model data, set before
 * the base initialisation.
 */
using UnityEngine;

// 竞技场首界面  controller
public class ArenaBattleMediator : BaseMediator
{
	public ArenaBattleMediator()
	{
	
	}
	protected override void InitMediator()
	{
		NAME = "arena_battle";
		LUAName = "arena_battle";
		
		ModelData = new object[1]{ArenaBattleModel.GetInstance()};
		base.InitMediator();
	}
	
	protected override void CRegisterAllNotification()
	{
		base.CRegisterAllNotification();
	}
}
