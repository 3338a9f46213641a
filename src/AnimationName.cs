/*
 * Translates between animation name strings and AnimationEnum values in both directions, with one
 * string constant per animation. The two methods are mirror switches over the same set of names,
 * so each listed name survives a round trip: a name converted to the enum and back gives the same
 * name, and the same holds when starting from a handled enum value. Input outside the list does
 * not throw; each method falls back to a fixed default.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 动画名称与AnimationEnum之间的转换
/// </summary>
public class AnimationName
{
    private static Dictionary<string, int> jp = null;

	#region 基础动画

	/// <summary>
	/// Each value equals its constant's name. Numbered variants count up from 0 with no gaps: two
	/// idle, two attack, three skill, three passive, two block, two injured, three fall, seven blow
	/// and three quickstanding. A new animation needs a constant here, a matching AnimationEnum
	/// member and a case in both methods.
	/// </summary>
	public const string idle0 = "idle0";
	public const string idle1 = "idle1";
	public const string move = "move";
	public const string attack0 = "attack0";
	public const string attack1 = "attack1";
	public const string skill0 = "skill0";
	public const string skill1 = "skill1";
	public const string skill2 = "skill2";
	public const string passive0 = "passive0";
	public const string passive1 = "passive1";
	public const string passive2 = "passive2";
	public const string block0 = "block0";
	public const string block1 = "block1";
	public const string injured0 = "injured0";
	public const string injured1 = "injured1";
	public const string fall0 = "fall0";
	public const string fall1 = "fall1";
	public const string fall2 = "fall2";
	public const string counter_att = "counter_att";	// 反击
	public const string blow0 = "blow0";
	public const string blow1 = "blow1";
	public const string blow2 = "blow2";
	public const string blow3 = "blow3";
	public const string blow4 = "blow4";
	public const string blow5 = "blow5";
	public const string blow6 = "blow6";
	public const string quickstanding0 = "quickstanding0";
	public const string quickstanding1 = "quickstanding1";
	public const string quickstanding2 = "quickstanding2";
    public const string die = "die";    // 死亡
	public const string victory = "victory"; // 胜利
	public const string stun = "stun";	// 眩晕

	/// <summary>
	/// Looks the name up in a switch whose labels are the constants above; matching is exact and
	/// case sensitive, so "Idle0" or "idle0 " with a trailing space does not match.
	/// </summary>
	public static AnimationEnum AnimationString2Enum(string ActionName)
	{
        // Fallback for any unmatched name, null included: "walk" returns attack0, the same result
        // as "attack0", so a caller cannot tell the two apart from the return value alone.
        AnimationEnum AnimationTypeEnum = AnimationEnum.attack0;
		switch (ActionName)
		{
			case idle0:
				AnimationTypeEnum = AnimationEnum.idle0;
				break;

			case idle1:
				AnimationTypeEnum = AnimationEnum.idle1;
				break;

			case move:
				AnimationTypeEnum = AnimationEnum.move;
				break;

			case attack0:
				AnimationTypeEnum = AnimationEnum.attack0;
				break;

			case attack1:
				AnimationTypeEnum = AnimationEnum.attack1;
				break;

			case skill0:
				AnimationTypeEnum = AnimationEnum.skill0;
				break;

			case skill1:
				AnimationTypeEnum = AnimationEnum.skill1;
				break;

			case skill2:
				AnimationTypeEnum = AnimationEnum.skill2;
				break;

			case passive0:
				AnimationTypeEnum = AnimationEnum.passive0;
				break;

			case passive1:
				AnimationTypeEnum = AnimationEnum.passive1;
				break;

			case passive2:
				AnimationTypeEnum = AnimationEnum.passive2;
				break;

			case block0:
				AnimationTypeEnum = AnimationEnum.block0;
				break;

			case block1:
				AnimationTypeEnum = AnimationEnum.block1;
				break;

			case injured0:
				AnimationTypeEnum = AnimationEnum.injured0;
				break;

			case injured1:
				AnimationTypeEnum = AnimationEnum.injured1;
				break;

			case fall0:
				AnimationTypeEnum = AnimationEnum.fall0;
				break;

			case fall1:
				AnimationTypeEnum = AnimationEnum.fall1;
				break;

			case fall2:
				AnimationTypeEnum = AnimationEnum.fall2;
				break;

			case counter_att:
				AnimationTypeEnum = AnimationEnum.counter_att;
				break;

			case blow0:
				AnimationTypeEnum = AnimationEnum.blow0;
				break;

			case blow1:
				AnimationTypeEnum = AnimationEnum.blow1;
				break;

			case blow2:
				AnimationTypeEnum = AnimationEnum.blow2;
				break;

			case blow3:
				AnimationTypeEnum = AnimationEnum.blow3;
				break;

			case blow4:
				AnimationTypeEnum = AnimationEnum.blow4;
				break;

			case blow5:
				AnimationTypeEnum = AnimationEnum.blow5;
				break;

			case blow6:
				AnimationTypeEnum = AnimationEnum.blow6;
				break;

			case quickstanding0:
				AnimationTypeEnum = AnimationEnum.quickstanding0;
				break;

			case quickstanding1:
				AnimationTypeEnum = AnimationEnum.quickstanding1;
				break;

			case quickstanding2:
				AnimationTypeEnum = AnimationEnum.quickstanding2;
				break;

            case die:
                AnimationTypeEnum = AnimationEnum.die;
                break;

			case victory:
				AnimationTypeEnum = AnimationEnum.victory;
				break;

			// Last case of the switch; a constant added above without a case here still converts
			// to attack0.
			case stun:
				AnimationTypeEnum = AnimationEnum.stun;
				break;
		}
		return AnimationTypeEnum;
	}

	/// <summary>
	/// Reverse lookup over the same cases; each handled member returns the constant string with the
	/// same spelling.
	/// </summary>
	public static string AnimationEnum2String(AnimationEnum id)
	{
		// Stays empty for an enum value without a case, for example an integer cast to
		// AnimationEnum that names no handled member.
		string ActionName = string.Empty;
		switch (id)
		{
			case AnimationEnum.idle0:
				ActionName = idle0;
				break;

			case AnimationEnum.idle1:
				ActionName = idle1;
				break;

			case AnimationEnum.move:
				ActionName = move;
				break;

			case AnimationEnum.attack0:
				ActionName = attack0;
				break;

			case AnimationEnum.attack1:
				ActionName = attack1;
				break;

			case AnimationEnum.skill0:
				ActionName = skill0;
				break;

			case AnimationEnum.skill1:
				ActionName = skill1;
				break;

			case AnimationEnum.skill2:
				ActionName = skill2;
				break;

			case AnimationEnum.passive0:
				ActionName = passive0;
				break;

			case AnimationEnum.passive1:
				ActionName = passive1;
				break;

			case AnimationEnum.passive2:
				ActionName = passive2;
				break;

			case AnimationEnum.block0:
				ActionName = block0;
				break;

			case AnimationEnum.block1:
				ActionName = block1;
				break;

			case AnimationEnum.injured0:
				ActionName = injured0;
				break;

			case AnimationEnum.injured1:
				ActionName = injured1;
				break;

			case AnimationEnum.fall0:
				ActionName = fall0;
				break;

			case AnimationEnum.fall1:
				ActionName = fall1;
				break;

			case AnimationEnum.fall2:
				ActionName = fall2;
				break;

			case AnimationEnum.counter_att:
				ActionName = counter_att;
				break;

			case AnimationEnum.blow0:
				ActionName = blow0;
				break;

			case AnimationEnum.blow1:
				ActionName = blow1;
				break;

			case AnimationEnum.blow2:
				ActionName = blow2;
				break;

			case AnimationEnum.blow3:
				ActionName = blow3;
				break;

			case AnimationEnum.blow4:
				ActionName = blow4;
				break;

			case AnimationEnum.blow5:
				ActionName = blow5;
				break;

			case AnimationEnum.blow6:
				ActionName = blow6;
				break;

			case AnimationEnum.quickstanding0:
				ActionName = quickstanding0;
				break;

			case AnimationEnum.quickstanding1:
				ActionName = quickstanding1;
				break;

			case AnimationEnum.quickstanding2:
				ActionName = quickstanding2;
				break;

            case AnimationEnum.die:
                ActionName = die;
                break;

			case AnimationEnum.victory:
				ActionName = victory;
				break;

			case AnimationEnum.stun:
				ActionName = stun;
				break;
		}

		// Callers receive string.Empty rather than null when nothing matched.
		return ActionName;
	}
	#endregion	// 基础动画

}
