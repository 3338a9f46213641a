/*
 * Holds one daily task record of ten values behind pass-through properties. GetOrder lists the ten
 * names in declaration order with type tags, and because it is virtual a subclass can replace it.
 */
using System;
[System.Serializable]
public class DailyTaskInfoItem : BaseProtocol
{
	public int _TaskId;
	public int TaskId
	{
		get { return this._TaskId; }
		set { this._TaskId = value; }
	}
	public string _Name;
	public string Name
	{
		get { return this._Name; }
		set { this._Name = value; }
	}
	public string _Desc;
	public string Desc
	{
		get { return this._Desc; }
		set { this._Desc = value; }
	}
	public int _Icon;
	public int Icon
	{
		get { return this._Icon; }
		set { this._Icon = value; }
	}
	public int _Type;
	public int Type
	{
		get { return this._Type; }
		set { this._Type = value; }
	}
	public int _NeedLv;
	public int NeedLv
	{
		get { return this._NeedLv; }
		set { this._NeedLv = value; }
	}
	public string _ComplateEvn;
	public string ComplateEvn
	{
		get { return this._ComplateEvn; }
		set { this._ComplateEvn = value; }
	}
	/// <summary>
	/// ComplateEvn, RewardExpr and Open are kept as raw strings, and this class does no parsing of
	/// them.
	/// </summary>
	public string _RewardExpr;
	public string RewardExpr
	{
		get { return this._RewardExpr; }
		set { this._RewardExpr = value; }
	}
	/// <summary>
	/// Order is a stored int value with no link to GetOrder, which describes the column layout.
	/// </summary>
	public int _Order;
	public int Order
	{
		get { return this._Order; }
		set { this._Order = value; }
	}
	public string _Open;
	public string Open
	{
		get { return this._Open; }
		set { this._Open = value; }
	}
	public virtual string[,] GetOrder()
{
	return new string[,] {
{"TaskId","int"},
{"Name","string"},
{"Desc","string"},
{"Icon","int"},
{"Type","int"},
{"NeedLv","int"},
{"ComplateEvn","string"},
{"RewardExpr","string"},
{"Order","int"},
{"Open","string"},
};
     }
}
