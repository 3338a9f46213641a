/*
 * Mediator of the battle screen (its HUD is built by BattleUIManager): module ModulesLibs.BATTLE_VIEW, its Lua of the same name; registered before Lua loads
 * (UIManager.InitLoad).
 */
using UnityEngine;

public class BattleMediator : BaseMediator
{
	public BattleMediator()
	{
	
	}
	protected override void InitMediator()
	{
		NAME = ModulesLibs.BATTLE_VIEW;
		LUAName = ModulesLibs.BATTLE_VIEW;
		
		base.InitMediator();
	}
	
	protected override void CRegisterAllNotification()
	{
		base.CRegisterAllNotification();
	}
}
