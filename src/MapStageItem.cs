/*
 * Holds one map stage record: an int id and two unparsed strings behind pass-through properties.
 */
using System;

[Serializable]
public class MapStageItem : BaseProtocol
{
	public int _MapStageId;
	public string _EnemyList;
	public string _PositionList;

	#region implemented abstract members of Config

	public MapStageItem ()
	{
	}


	/// <summary>
	/// Rows run MapStageId, EnemyList, PositionList, the reverse of the order the properties are
	/// declared in below.
	/// </summary>
	public string[,] GetOrder ()
	{
		string[,] Order = new string[3, 2] { { "MapStageId", "int" }, { "EnemyList", "string" }, { "PositionList", "string" } };		
		return Order;
	}
	#endregion

	public string PositionList
	{
		get
		{
			return _PositionList;
		}
		set
		{
			_PositionList = value;
		}
	}

	public string EnemyList
	{
		get
		{
			return _EnemyList;
		}
		set
		{
			_EnemyList = value;
		}
	}

	public int MapStageId
	{
		get
		{
			return _MapStageId;
		}
		set
		{
			_MapStageId = value;
		}
	}
}
