/*
 * Extends ConsumeInfoItem with eight equipment values. It overrides GetOrder with its own 24-row
 * list, which mixes inherited and new names in a different order from the base.
 */
using System;
[System.Serializable]
public class EquipInfoItem : ConsumeInfoItem
{
	public int _ComId;
	public int ComId
	{
		get { return this._ComId; }
		set { this._ComId = value; }
	}
	public int _CompoId;
	public int CompoId
	{
		get { return this._CompoId; }
		set { this._CompoId = value; }
	}
	/// <summary>
	/// The lowercase color here is a byte property separate from the inherited int Color, and
	/// GetOrder lists only "Color".
	/// </summary>
	public byte _color;
	public byte color
	{
		get { return this._color; }
		set { this._color = value; }
	}
	public int _SuitId;
	public int SuitId
	{
		get { return this._SuitId; }
		set { this._SuitId = value; }
	}
	public int _StarLevel;
	public int StarLevel
	{
		get { return this._StarLevel; }
		set { this._StarLevel = value; }
	}
	public int _equipType;
	public int equipType
	{
		get { return this._equipType; }
		set { this._equipType = value; }
	}
	public int _stepLimit;
	public int stepLimit
	{
		get { return this._stepLimit; }
		set { this._stepLimit = value; }
	}
	public string _Attribute;
	public string Attribute
	{
		get { return this._Attribute; }
		set { this._Attribute = value; }
	}
	/// <summary>
	/// Replaces the base list outright rather than appending to it. The inherited UseLimit and
	/// UseTen do not appear, and CategoryI and CategoryII come before UseType here, the reverse of
	/// the base order.
	/// </summary>
	public override string[,] GetOrder()
{
	return new string[,] {
{"ItemId","int"},
{"Name","string"},
{"Remark","string"},
{"Lv","int"},
{"UseRemark","string"},
{"OutPrice","int"},
{"CategoryI","byte"},
{"CategoryII","int"},
{"UseType","byte"},
{"Img","int"},
{"Attribute","string"},
{"Color","byte"},
{"OrderId","int"},
{"Colour","string"},
{"IsRemark","bool"},
{"ItemSource","string"},
{"ComId","int"},
{"CanAdd","bool"},
{"CompoId","int"},
{"ExcudeId","int"},
{"StarLevel","int"},
{"SuitId","int"},
{"equipType","int"},
{"stepLimit","int"},
};
     }
}
