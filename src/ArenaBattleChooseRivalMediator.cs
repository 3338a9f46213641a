/*
 * Mediator named arena_battle_choose_rival with the ArenaBattleChooseRivalModel singleton as model
 * data; it also routes messages of type 82 to that model's parser.
 */
using UnityEngine;

// 挑战对手界面 controller
public class ArenaBattleChooseRivalMediator : BaseMediator
{
	public ArenaBattleChooseRivalMediator()
	{
	
	}
	protected override void InitMediator()
	{
		NAME = "arena_battle_choose_rival";
		LUAName = "arena_battle_choose_rival";
		
		ModelData = new object[1]{ArenaBattleChooseRivalModel.GetInstance()};
		base.InitMediator();
	}
	
	protected override void CRegisterAllNotification()
	{
		base.CRegisterAllNotification();
		// The delegate binds to whatever object mInstance holds at this moment; a later InitData
		// replaces mInstance, but the delegate keeps the old object.
		LNetManager.GetInstance().RegisterRecvHandle(byte.Parse("82"), new RecvHandle(ArenaBattleChooseRivalModel.mInstance.arena_data_analyse));
	}
}
