/*
 * Holds one helper entry of seven ints and three strings, each a public field with a pass-through
 * property. GetOrder lists the ten columns in the same sequence as the fields, with type tags that
 * match each field's C# type.
 */
using System;

[Serializable]
public class LittleHelperItem : BaseProtocol
{
	public int _Id;
	public int _classify;
	public string _classifyname;
	public int _classifyicon;
	public string _name;
	/// <summary>
	/// Lvneed is stored as given; the setter applies no range check, so zero or negative values
	/// pass through.
	/// </summary>
	public int _Lvneed;
	public int _Recommend;
	public string _Introduction;
	public int _openType;
	public int _iconId;

	#region implemented abstract members of Config

	public LittleHelperItem ()
	{
	}

	public int Id
	{
		get
		{
			return _Id;
		}
		set
		{
			_Id = value;
		}
	}

	public int classify
	{
		get
		{
			return _classify;
		}
		set
		{
			_classify = value;
		}
	}

	public string classifyname
	{
		get
		{
			return _classifyname;
		}
		set
		{
			_classifyname = value;
		}
	}

	public int classifyicon
	{
		get
		{
			return _classifyicon;
		}
		set
		{
			_classifyicon = value;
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

	public int Lvneed
	{
		get
		{
			return _Lvneed;
		}
		set
		{
			_Lvneed = value;
		}
	}

	public int Recommend
	{
		get
		{
			return _Recommend;
		}
		set
		{
			_Recommend = value;
		}
	}

	public string Introduction
	{
		get
		{
			return _Introduction;
		}
		set
		{
			_Introduction = value;
		}
	}

	public int openType
	{
		get
		{
			return _openType;
		}
		set
		{
			_openType = value;
		}
	}

	public int iconId
	{
		get
		{
			return _iconId;
		}
		set
		{
			_iconId = value;
		}
	}

	/// <summary>
	/// Returns a new array on each call; adding a field means adding a row here too, or the list
	/// and the class fall out of step.
	/// </summary>
	public string[,] GetOrder ()
	{
		string[,] Order = new string[10, 2] { { "Id", "int" }, { "classify", "int" }, { "classifyname", "string" }, { "classifyicon", "int" }, { "name", "string" }, { "Lvneed", "int" }, { "Recommend", "int" }, { "Introduction", "string" }, { "openType", "int" }, { "iconId", "int" } };
		return Order;
	}

	#endregion
}
