/*
 * Names of battlefield slots on two mirrored 3 by 3 grids, prefix L for one side and R for the
 * other, each string equal to its constant name; L_2X3 names the cell with first index 2 and
 * second index 3.
 */
using UnityEngine;

// 战场位置描述
public class PositionName
{
	#region 位置

	public const string L_1X1 = "L_1X1";
	public const string L_1X2 = "L_1X2";
	public const string L_1X3 = "L_1X3";
	public const string L_2X1 = "L_2X1";
	public const string L_2X2 = "L_2X2";
	public const string L_2X3 = "L_2X3";
	public const string L_3X1 = "L_3X1";
	public const string L_3X2 = "L_3X2";
	public const string L_3X3 = "L_3X3";

	/// <summary>
	/// The R side repeats the same nine index pairs as the L side.
	/// </summary>
	public const string R_1X1 = "R_1X1";
	public const string R_1X2 = "R_1X2";
	public const string R_1X3 = "R_1X3";
	public const string R_2X1 = "R_2X1";
	public const string R_2X2 = "R_2X2";
	public const string R_2X3 = "R_2X3";
	public const string R_3X1 = "R_3X1";
	public const string R_3X2 = "R_3X2";
	public const string R_3X3 = "R_3X3";

	#endregion	// 位置
}
