/*
 * Holds one reward mission record of nine ints and six strings, each a public field behind a
 * pass-through property. GetOrder is virtual, so a subclass can report a different column list;
 * the base version lists all fifteen columns in declaration order with tags matching the field
 * types.
 */
using System;

[Serializable]
public class RewardMissionInfoItem : BaseProtocol
{
	public int _MissionId;
	public string _Name;
	public string _Desc;

	public int _Level;
	public int _Type;
	public int _Sequence;
	/// <summary>
	/// Time is a plain int; this class fixes no unit for it and applies no range check.
	/// </summary>
	public int _Time;
	/// <summary>
	/// SuccessCal, Nian, BaseReward and ExtraReward are kept as raw strings; nothing in this class
	/// parses or validates them.
	/// </summary>
	public string _SuccessCal;
	public int _HunterLevel;
	public int _HunterStar;
	public string _Nian;
	public int _SameTypeBuff;
	public int _HunterNum;
	public string _BaseReward;
	public string _ExtraReward;
	#region implemented abstract members of Config

	public RewardMissionInfoItem()
	{
	}

	public int MissionId
	{
		get
		{
			return _MissionId;
		}
		set
		{
			_MissionId = value;
		}
	}

	public string Name
	{
		get
		{
			return _Name;
		}
		set
		{
			_Name = value;
		}
	}


	
	public string Desc
	{
		get
		{
			return _Desc;
		}
		set
		{
			_Desc = value;
		}
	}



	public int Level
	{
		get
		{
			return _Level;
		}
		set
		{
			_Level = value;
		}
	}

	public int Type
	{
		get
		{
			return _Type;
		}
		set
		{
			_Type = value;
		}
	}

	public int Sequence
	{
		get
		{
			return _Sequence;
		}
		set
		{
			_Sequence = value;
		}
	}

	public int Time
	{
		get
		{
			return _Time;
		}
		set
		{
			_Time = value;
		}
	}

	public string SuccessCal
	{
		get
		{
			return _SuccessCal;
		}
		set
		{
			_SuccessCal = value;
		}
	}

	public int HunterLevel
	{
		get
		{
			return _HunterLevel;
		}
		set
		{
			_HunterLevel = value;
		}
	}

	public int HunterStar
	{
		get
		{
			return _HunterStar;
		}
		set
		{
			_HunterStar = value;
		}
	}

	public string Nian
	{
		get
		{
			return _Nian;
		}
		set
		{
			_Nian = value;
		}
	}

	public int SameTypeBuff
	{
		get
		{
			return _SameTypeBuff;
		}
		set
		{
			_SameTypeBuff = value;
		}
	}

	public int HunterNum
	{
		get
		{
			return _HunterNum;
		}
		set
		{
			_HunterNum = value;
		}
	}

	public string BaseReward
	{
		get
		{
			return _BaseReward;
		}
		set
		{
			_BaseReward = value;
		}
	}

	public string ExtraReward
	{
		get
		{
			return _ExtraReward;
		}
		set
		{
			_ExtraReward = value;
		}
	}




	/// <summary>
	/// Builds a new 15-row array per call; adding a field requires both enlarging the first
	/// dimension and adding the row, since a C# array initializer whose row count differs from the
	/// stated size does not compile.
	/// </summary>
	public virtual string[,] GetOrder ()
	{
		string[,] Order = new string[15, 2] { 
                { "MissionId", "int" }, { "Name", "string" },{"Desc","string"}, 
                { "Level", "int" },
                { "Type", "int" }, { "Sequence", "int" }, { "Time", "int" }, { "SuccessCal", "string" }, 
                { "HunterLevel", "int" }, { "HunterStar", "int" }, { "Nian", "string" }, { "SameTypeBuff", "int" }
                            , { "HunterNum", "int" }, { "BaseReward", "string" }, { "ExtraReward", "string" } };
		return Order;
	}
	#endregion

}
