/*
 * Holds one main menu entry of four ints and six strings, each a public field with a pass-through
 * property; GetOrder lists the ten columns with type tags in declaration order.
 */
using System;

[Serializable]
public class MainMenuAdventureTime : BaseProtocol
{
	public int _index;
	public string _name;
	public int _grade;
	public string _describe;
	public string _data;
	/// <summary>
	/// timeBegin and timeEnd are plain strings; this class does no date or time parsing, so neither
	/// their format nor whether begin precedes end is checked here.
	/// </summary>
	public string _timeBegin;
	public string _timeEnd;
	public string _DescribeTip;
	public int _redIndex;
	
	public int _BackGround;

	#region implemented abstract members of Config

	public MainMenuAdventureTime ()
	{
	 	
	}

	public int index
	{
		get
		{
			return _index;
		}
		set
		{
			_index = value;
		}
	}

	public string name
	{
		get
		{
			return _name;
		}
		set
		{
			_name = value;
		}
	}

	public int grade
	{
		get
		{
			return _grade;
		}
		set
		{
			_grade = value;
		}
	}

	public string describe
	{
		get
		{
			return _describe;
		}
		set
		{
			_describe = value;
		}
	}

	public string data
	{
		get
		{
			return _data;
		}
		set
		{
			_data = value;
		}
	}

	public string timeBegin
	{
		get
		{
			return _timeBegin;
		}
		set
		{
			_timeBegin = value;
		}
	}

	public string timeEnd
	{
		get
		{
			return _timeEnd;
		}
		set
		{
			_timeEnd = value;
		}
	}

	public string DescribeTip
	{
		get
		{
			return _DescribeTip;
		}
		set
		{
			_DescribeTip = value;
		}
	}

	public int redIndex
	{
		get
		{
			return _redIndex;
		}
		set
		{
			_redIndex = value;
		}
	}
	
	public int BackGround
	{
		get
		{
			return _BackGround;
		}
		set
		{
			_BackGround = value;
		}
	}

	/// <summary>
	/// Builds a new 10-row array on each call, ending with redIndex and BackGround.
	/// </summary>
	public string[,] GetOrder ()
	{
		string[,] Order = new string[10, 2] { { "index", "int" }, { "name", "string" }, { "grade", "int" }, { "describe", "string" }, { "data", "string" }, { "timeBegin", "string" }, { "timeEnd", "string" }, { "DescribeTip", "string" }, { "redIndex", "int" }, { "BackGround", "int" } };		
		return Order;
	}
	#endregion

}
