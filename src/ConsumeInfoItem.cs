/*
 * Holds one consumable item record of nineteen values behind pass-through properties. It is the
 * base class of EquipInfoItem, which adds more values and replaces the column list. GetOrder lists
 * all nineteen names in declaration order, each with a type tag.
 */
using System;
[System.Serializable]
public class ConsumeInfoItem : BaseProtocol
{
	public int _ItemId;
	public int ItemId
	{
		get { return this._ItemId; }
		set { this._ItemId = value; }
	}
	public string _Name;
	public string Name
	{
		get { return this._Name; }
		set { this._Name = value; }
	}
	public string _Remark;
	public string Remark
	{
		get { return this._Remark; }
		set { this._Remark = value; }
	}
	public int _Lv;
	public int Lv
	{
		get { return this._Lv; }
		set { this._Lv = value; }
	}
	public string _UseRemark;
	public string UseRemark
	{
		get { return this._UseRemark; }
		set { this._UseRemark = value; }
	}
	public int _OutPrice;
	public int OutPrice
	{
		get { return this._OutPrice; }
		set { this._OutPrice = value; }
	}
	public int _UseType;
	public int UseType
	{
		get { return this._UseType; }
		set { this._UseType = value; }
	}
	public int _Img;
	public int Img
	{
		get { return this._Img; }
		set { this._Img = value; }
	}
	public int _CategoryI;
	public int CategoryI
	{
		get { return this._CategoryI; }
		set { this._CategoryI = value; }
	}
	public int _CategoryII;
	public int CategoryII
	{
		get { return this._CategoryII; }
		set { this._CategoryII = value; }
	}
	/// <summary>
	/// Color is an int and Colour just below is a string; both exist side by side, and GetOrder
	/// lists each under its own name.
	/// </summary>
	public int _Color;
	public int Color
	{
		get { return this._Color; }
		set { this._Color = value; }
	}
	public int _OrderId;
	public int OrderId
	{
		get { return this._OrderId; }
		set { this._OrderId = value; }
	}
	public string _Colour;
	public string Colour
	{
		get { return this._Colour; }
		set { this._Colour = value; }
	}
	public bool _IsRemark;
	public bool IsRemark
	{
		get { return this._IsRemark; }
		set { this._IsRemark = value; }
	}
	public string _ItemSource;
	public string ItemSource
	{
		get { return this._ItemSource; }
		set { this._ItemSource = value; }
	}
	public bool _CanAdd;
	public bool CanAdd
	{
		get { return this._CanAdd; }
		set { this._CanAdd = value; }
	}
	public int _ExcudeId;
	public int ExcudeId
	{
		get { return this._ExcudeId; }
		set { this._ExcudeId = value; }
	}
	/// <summary>
	/// UseLimit and UseTen are listed in this GetOrder but left out of the EquipInfoItem override.
	/// </summary>
	public int _UseLimit;
	public int UseLimit
	{
		get { return this._UseLimit; }
		set { this._UseLimit = value; }
	}
	public int _UseTen;
	public int UseTen
	{
		get { return this._UseTen; }
		set { this._UseTen = value; }
	}
	/// <summary>
	/// Virtual, so EquipInfoItem can override it. The type tag is the string in this array, not the
	/// C# type: UseType, CategoryI and Color are int properties but are tagged "byte", so anything
	/// that goes by the tags sees them as byte. Returns a new 19-by-2 array on each call.
	/// </summary>
	public virtual string[,] GetOrder()
	{
	return new string[,] {
{"ItemId","int"},
{"Name","string"},
{"Remark","string"},
{"Lv","int"},
{"UseRemark","string"},
{"OutPrice","int"},
{"UseType","byte"},
{"Img","int"},
{"CategoryI","byte"},
{"CategoryII","int"},
{"Color","byte"},
{"OrderId","int"},
{"Colour","string"},
{"IsRemark","bool"},
{"ItemSource","string"},
{"CanAdd","bool"},
{"ExcudeId","int"},
{"UseLimit","int"},
{"UseTen","int"},
};
     }
}
