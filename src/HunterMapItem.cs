/*
 * Holds one hunter map record of two ints and three strings behind pass-through properties;
 * GetOrder returns the five columns with type tags in declaration order.
 */
using System;

[Serializable]
public class HunterMapItem : BaseProtocol
{
	public int _hunterMapID;
	public string _name;
	public string _mapDes;
	public int _attributeList;
	/// <summary>
	/// HunterList stays an unparsed string; the class does not split it.
	/// </summary>
	public string _HunterList;

	#region implemented abstract members of Config

	public HunterMapItem ()
	{
	}

	public int hunterMapID
	{
		get
		{
			return _hunterMapID;
		}
		set
		{
			_hunterMapID = value;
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

	public string mapDes
	{
		get
		{
			return _mapDes;
		}
		set
		{
			_mapDes = value;
		}
	}

	public int attributeList
	{
		get
		{
			return _attributeList;
		}
		set
		{
			_attributeList = value;
		}
	}


	public string HunterList
	{
		get
		{
			return _HunterList;
		}
		set
		{
			_HunterList = value;
		}
	}


	/// <summary>
	/// A new array is built on each call.
	/// </summary>
	public string[,] GetOrder ()
	{
		string[,] Order = new string[5, 2] { { "hunterMapID", "int" }, { "name", "string" }, { "mapDes", "string" }, { "attributeList", "int" }, { "HunterList", "string" } };
		return Order;
	}

	#endregion

}
