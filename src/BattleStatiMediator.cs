/*
 * Mediator of the battle statistics screen (the result of a won battle of no special type): module
 * ModulesLibs.BATTLE_STATI, its Lua of the same name; registered before Lua loads (UIManager.InitLoad).
 */
using UnityEngine;

public class BattleStatiMediator : BaseMediator
{
	public BattleStatiMediator()
	{
	
	}
	protected override void InitMediator()
	{
		NAME = ModulesLibs.BATTLE_STATI;
		LUAName = ModulesLibs.BATTLE_STATI;
		
		base.InitMediator();
	}
	
	protected override void CRegisterAllNotification()
	{
		base.CRegisterAllNotification();
	}
}
