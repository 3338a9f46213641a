/*
 * Shrinks incoming damage, passed by reference, by a fraction from the operation data. It logs the
 * split and reports the absorbed amount to the buff in Params[0].
 */
using UnityEngine;
using EnumLibrary;

public class CommandAbsorbHurt : BaseCommand
{
	public CommandAbsorbHurt()
	{
	}

	public object Calculate(int TargetId, float HurtValue)
	{
		float remainingHurt = HurtValue;
		remainingHurt = HurtValue - OPerationData.Parameter1 - OPerationData.Parameter2 * HurtValue;
		return remainingHurt;
	}

	public override void ExcuteCMD(UnitPropData Trigger, ref int Object, params object[] Params)
	{
		base.ExcuteCMD(Trigger, ref Object, Params);
		Buff buff = (Buff)Params[0];
		// Absorb is Parameter2 times the damage, capped at the damage. With 100 damage, Parameter2
		// 0.3 absorbs 30 and leaves 70; Parameter2 1.5 absorbs all 100 and leaves 0.
		float Absorb = OPerationData.Parameter2 * Object;
		if (Absorb > Object)
		{
			Absorb = Object;
		}
		BattleApp.Instance.AddBattleLog(Trigger.CardInfo.CardName + "受总伤害：" + Object + "吸收了：" + Absorb + "伤害", BattleLogType.Cure);
		buff.SendBuffInfo(Absorb, new object[] { OPerationData.Parameter1 });
		Object = (int)(Object - Absorb);
		BattleUIManager.Instance.ShowAssimilate(Trigger.Owner.GetPosition());
		if (Object < 0)
		{
			Object = 1;
		}
	}
}
