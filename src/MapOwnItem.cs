/*
 * Holds one map record of three ints and four strings, each behind a pass-through property, with
 * GetOrder listing the seven columns in declaration order.
 */
using System;

[Serializable]
public class MapOwnItem : BaseProtocol
{
	public int _mapId;
	public string _mapName;
	public string _mapChapter;
	public string _mapRes;
	/// <summary>
	/// BeforeMapId and AfterMapId are plain ints; the class does not check that they refer to
	/// existing records or that they differ from mapId.
	/// </summary>
	public int _BeforeMapId;
	public int _AfterMapId;
	public string _mapTitle;

	#region implemented abstract members of Config

	public MapOwnItem ()
	{
	}

	public int mapId
	{
		get
		{
			return _mapId;
		}
		set
		{
			_mapId = value;
		}
	}

	public string mapName
	{
		get
		{
			return _mapName;
		}
		set
		{
			_mapName = value;
		}
	}

	public string mapChapter
	{
		get
		{
			return _mapChapter;
		}
		set
		{
			_mapChapter = value;
		}
	}

	public string mapRes
	{
		get
		{
			return _mapRes;
		}
		set
		{
			_mapRes = value;
		}
	}

	public int BeforeMapId
	{
		get
		{
			return _BeforeMapId;
		}
		set
		{
			_BeforeMapId = value;
		}
	}

	public int AfterMapId
	{
		get
		{
			return _AfterMapId;
		}
		set
		{
			_AfterMapId = value;
		}
	}

	public string mapTitle
	{
		get
		{
			return _mapTitle;
		}
		set
		{
			_mapTitle = value;
		}
	}

	/// <summary>
	/// A new array is built on each call.
	/// </summary>
	public string[,] GetOrder ()
	{
		string[,] Order = new string[7, 2] { { "mapId", "int" }, { "mapName", "string" }, { "mapChapter", "string" }, { "mapRes", "string" }, { "BeforeMapId", "int" }, { "AfterMapId", "int" }, { "mapTitle", "string" } };
		return Order;
	}
	#endregion

}
