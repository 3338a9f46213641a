/*
 * Holds one rebirth level record of seven ints and one string, each behind a pass-through
 * property, with GetOrder listing the eight columns in declaration order.
 */
using System;

[Serializable]
public class RebirthItem : BaseProtocol
{
	public int _rebirthLv;
	/// <summary>
	/// stuffStr is the only string column and is not split or checked here.
	/// </summary>
	public string _stuffStr;
	/// <summary>
	/// hpAdd, attAdd and money are stored as given; no setter here clamps or validates a value.
	/// </summary>
	public int _hpAdd;
	public int _attAdd;
	public int _extraBuff;
	public int _luckLimit;
	public int _money;
	public int _buffState;

	#region implemented abstract members of Config

	public RebirthItem ()
	{
	}

	/// <summary>
	/// Returns a new array per call.
	/// </summary>
	public string[,] GetOrder ()
	{
		string[,] Order = new string[8, 2] { { "rebirthLv", "int" }, { "stuffStr", "string" }, { "hpAdd", "int" }, { "attAdd", "int" }, { "extraBuff", "int" }, { "luckLimit", "int" }, { "money", "int" }, { "buffState", "int" } };		
		return Order;
	}

	#endregion

	public int rebirthLv
	{
		get
		{
			return _rebirthLv;
		}
		set
		{
			_rebirthLv = value;
		}
	}

	public string stuffStr
	{
		get
		{
			return _stuffStr;
		}
		set
		{
			_stuffStr = value;
		}
	}

	public int hpAdd
	{
		get
		{
			return _hpAdd;
		}
		set
		{
			_hpAdd = value;
		}
	}

	public int attAdd
	{
		get
		{
			return _attAdd;
		}
		set
		{
			_attAdd = value;
		}
	}

	public int extraBuff
	{
		get
		{
			return _extraBuff;
		}
		set
		{
			_extraBuff = value;
		}
	}

	public int luckLimit
	{
		get
		{
			return _luckLimit;
		}
		set
		{
			_luckLimit = value;
		}
	}

	public int money
	{
		get
		{
			return _money;
		}
		set
		{
			_money = value;
		}
	}

	public int buffState
	{
		get
		{
			return _buffState;
		}
		set
		{
			_buffState = value;
		}
	}
}
