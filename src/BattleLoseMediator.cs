/*
 * Mediator of the lost-battle screen: module ModulesLibs.BATTLE_LOSE, its Lua of the same name; registered before Lua loads
 * (UIManager.InitLoad).
 */
using UnityEngine;

public class BattleLoseMediator : BaseMediator
{
	public BattleLoseMediator()
	{
	
	}
	protected override void InitMediator()
	{
		NAME = ModulesLibs.BATTLE_LOSE;
		LUAName = ModulesLibs.BATTLE_LOSE;
		
		base.InitMediator();
	}
	
	protected override void CRegisterAllNotification()
	{
		base.CRegisterAllNotification();
	}
}
