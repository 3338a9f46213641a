/*
 * Holds the fixed coefficients of the equipment upgrade cost, upgrade growth, class and wash cost
 * formulas; MONEY_POWER alone is a double.
 */
using UnityEngine;

public class EquipGrowData
{
	//货币计算公式中的常量
	public const double MONEY_POWER = 1.035;
	public const int MONEY_BASE = 150;

	//强化成长属性计算公式中的常量
	public const float UPGRADE_COEFFICIENT = 0.05f;

	//品阶系数
	public const float CLASS_COEFFICIENT = 1.4f;

	//洗炼货币计算公式中的常量
	public const int WASH_BASE_MONEY =400;
	public const float WASH_MONEY_COEFFICIENT = 1.18f;
	public const int WASH_MONEY_BASE_POWER = 4;
	public const int WASH_MONEY_MINUSE = 3;
}
