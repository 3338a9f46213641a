/*
 * Supplies a physical attack amount from the target's HP; its CalPropType is ATK_PHY, so
 * GetPropertyByBuff sums it for that type. An unknown id yields 0.
 */
using UnityEngine;
using EnumLibrary;

/// <summary>
/// 根据当前血量 增减伤害
/// </summary>
public class CommandAttachAttackByCurHP : BaseCommand
{
	public CommandAttachAttackByCurHP()
	{
		CalPropType = UnitPropType.ATK_PHY;
	}


	public override object Calculate(int TargetId, params object[] Params)
	{
		float attackValue = 0;

		Unit unit = UnitManager.GetInstance().GetUnitByUID(TargetId);
		if (unit)
		{
			// With max HP 1000 and current HP 400, Parameter2 -0.5 uses the missing 600 × 0.5 =
			// 300, while Parameter2 0.5 gives 400 × 0.5 = 200.
			float curHp = unit.AttributeComp.Prop.GetRealProp(UnitPropType.CUR_HP);
			float maxHp = unit.AttributeComp.Prop.GetRealProp(UnitPropType.HP_MAX);
			//如果是负数 则以增量的方式计算
			if (OPerationData.Parameter2 < 0)
			{
				attackValue = (maxHp - curHp) * -OPerationData.Parameter2;
			}
			else
			{
				attackValue = curHp * OPerationData.Parameter2;
			}
		}
		return attackValue;
	}
}
