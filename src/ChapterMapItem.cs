/*
 * Holds one stage record as plain data: forty-two values, each kept in a public underscore field
 * and exposed through a property that reads and writes that field with no checks or conversion.
 * GetOrder returns the same forty-two names, in declaration order, each paired with a type tag, so
 * code that handles rows by column position can walk that array instead of the members. To add,
 * remove or reorder a value, change both the field/property pair and its row in GetOrder, or the
 * two fall out of step.
 */
using System;
/// <summary>
/// [Serializable] marks the class for field-based serialization, so such a serializer stores the
/// public underscore fields, not the properties that wrap them.
/// </summary>
[System.Serializable]
public class ChapterMapItem : BaseProtocol
{
	/// <summary>
	/// Every property below follows this pattern: the setter stores whatever it is given, so zero,
	/// negative or null values pass through unchanged.
	/// </summary>
	public int _StageId;
	public int StageId
	{
		get { return this._StageId; }
		set { this._StageId = value; }
	}
	public int _ChapterId;
	public int ChapterId
	{
		get { return this._ChapterId; }
		set { this._ChapterId = value; }
	}
	public string _ChapterName;
	public string ChapterName
	{
		get { return this._ChapterName; }
		set { this._ChapterName = value; }
	}
	public string _StageName;
	public string StageName
	{
		get { return this._StageName; }
		set { this._StageName = value; }
	}
	/// <summary>
	/// StageDesc has no suffix, while the 2 and 3 variants of the Normal and Advance sets each get
	/// their own string; there is no Normal1 or Advance1 description field.
	/// </summary>
	public string _StageDesc;
	public string StageDesc
	{
		get { return this._StageDesc; }
		set { this._StageDesc = value; }
	}
	public string _StageDescNormal2;
	public string StageDescNormal2
	{
		get { return this._StageDescNormal2; }
		set { this._StageDescNormal2 = value; }
	}
	public string _StageDescNormal3;
	public string StageDescNormal3
	{
		get { return this._StageDescNormal3; }
		set { this._StageDescNormal3 = value; }
	}
	public string _StageDescAdvance2;
	public string StageDescAdvance2
	{
		get { return this._StageDescAdvance2; }
		set { this._StageDescAdvance2 = value; }
	}
	public string _StageDescAdvance3;
	public string StageDescAdvance3
	{
		get { return this._StageDescAdvance3; }
		set { this._StageDescAdvance3 = value; }
	}
	/// <summary>
	/// IsMain and BelongMainStageId are independent fields, and nothing in this class ties one to
	/// the other or checks that they agree.
	/// </summary>
	public bool _IsMain;
	public bool IsMain
	{
		get { return this._IsMain; }
		set { this._IsMain = value; }
	}
	public int _BelongMainStageId;
	public int BelongMainStageId
	{
		get { return this._BelongMainStageId; }
		set { this._BelongMainStageId = value; }
	}
	public string _MapRes;
	public string MapRes
	{
		get { return this._MapRes; }
		set { this._MapRes = value; }
	}
	/// <summary>
	/// The six drop ids run Normal1 to Normal3, then Advance1 to Advance3, and GetOrder keeps that
	/// order at rows 12 to 17, counting from zero.
	/// </summary>
	public int _Normal1DropId;
	public int Normal1DropId
	{
		get { return this._Normal1DropId; }
		set { this._Normal1DropId = value; }
	}
	public int _Normal2DropId;
	public int Normal2DropId
	{
		get { return this._Normal2DropId; }
		set { this._Normal2DropId = value; }
	}
	public int _Normal3DropId;
	public int Normal3DropId
	{
		get { return this._Normal3DropId; }
		set { this._Normal3DropId = value; }
	}
	public int _Advance1DropId;
	public int Advance1DropId
	{
		get { return this._Advance1DropId; }
		set { this._Advance1DropId = value; }
	}
	public int _Advance2DropId;
	public int Advance2DropId
	{
		get { return this._Advance2DropId; }
		set { this._Advance2DropId = value; }
	}
	public int _Advance3DropId;
	public int Advance3DropId
	{
		get { return this._Advance3DropId; }
		set { this._Advance3DropId = value; }
	}
	public int _PreStageId;
	public int PreStageId
	{
		get { return this._PreStageId; }
		set { this._PreStageId = value; }
	}
	public bool _IsBossStage;
	public bool IsBossStage
	{
		get { return this._IsBossStage; }
		set { this._IsBossStage = value; }
	}
	public string _BossCode;
	public string BossCode
	{
		get { return this._BossCode; }
		set { this._BossCode = value; }
	}
	public bool _IsRepeat;
	public bool IsRepeat
	{
		get { return this._IsRepeat; }
		set { this._IsRepeat = value; }
	}
	public bool _HaveChest;
	public bool HaveChest
	{
		get { return this._HaveChest; }
		set { this._HaveChest = value; }
	}
	public string _RewardList;
	public string RewardList
	{
		get { return this._RewardList; }
		set { this._RewardList = value; }
	}
	/// <summary>
	/// AdvanceDifficulty and SizePercent are the only float values in the record, and GetOrder tags
	/// both as "float".
	/// </summary>
	public float _AdvanceDifficulty;
	public float AdvanceDifficulty
	{
		get { return this._AdvanceDifficulty; }
		set { this._AdvanceDifficulty = value; }
	}
	public string _NormalModelList;
	public string NormalModelList
	{
		get { return this._NormalModelList; }
		set { this._NormalModelList = value; }
	}
	public string _AdvanceModelList;
	public string AdvanceModelList
	{
		get { return this._AdvanceModelList; }
		set { this._AdvanceModelList = value; }
	}
	public int _TotalWave;
	public int TotalWave
	{
		get { return this._TotalWave; }
		set { this._TotalWave = value; }
	}
	public string _NormalEachWaveMonster;
	public string NormalEachWaveMonster
	{
		get { return this._NormalEachWaveMonster; }
		set { this._NormalEachWaveMonster = value; }
	}
	public string _AdvanceEachWaveMonster;
	public string AdvanceEachWaveMonster
	{
		get { return this._AdvanceEachWaveMonster; }
		set { this._AdvanceEachWaveMonster = value; }
	}
	public string _NormalConditions;
	public string NormalConditions
	{
		get { return this._NormalConditions; }
		set { this._NormalConditions = value; }
	}
	public string _AdvanceConditions;
	public string AdvanceConditions
	{
		get { return this._AdvanceConditions; }
		set { this._AdvanceConditions = value; }
	}
	/// <summary>
	/// MaxChallengeCount is a string while MaxResetCount just below is an int, and GetOrder tags
	/// them "string" and "int", so the two are handled differently despite their similar names.
	/// </summary>
	public string _MaxChallengeCount;
	public string MaxChallengeCount
	{
		get { return this._MaxChallengeCount; }
		set { this._MaxChallengeCount = value; }
	}
	public int _MaxResetCount;
	public int MaxResetCount
	{
		get { return this._MaxResetCount; }
		set { this._MaxResetCount = value; }
	}
	/// <summary>
	/// The coin, power and level limit values are all stored as strings, and this class does no
	/// numeric reading of them.
	/// </summary>
	public string _ConsumeCoin;
	public string ConsumeCoin
	{
		get { return this._ConsumeCoin; }
		set { this._ConsumeCoin = value; }
	}
	public string _TotalConsumePower;
	public string TotalConsumePower
	{
		get { return this._TotalConsumePower; }
		set { this._TotalConsumePower = value; }
	}
	public string _StartConsumePower;
	public string StartConsumePower
	{
		get { return this._StartConsumePower; }
		set { this._StartConsumePower = value; }
	}
	public string _EndConsumePower;
	public string EndConsumePower
	{
		get { return this._EndConsumePower; }
		set { this._EndConsumePower = value; }
	}
	public string _LevelLimit;
	public string LevelLimit
	{
		get { return this._LevelLimit; }
		set { this._LevelLimit = value; }
	}
	public float _SizePercent;
	public float SizePercent
	{
		get { return this._SizePercent; }
		set { this._SizePercent = value; }
	}
	public string _Coordinate;
	public string Coordinate
	{
		get { return this._Coordinate; }
		set { this._Coordinate = value; }
	}
	public string _EXT;
	public string EXT
	{
		get { return this._EXT; }
		set { this._EXT = value; }
	}
	/// <summary>
	/// Builds a new 42-by-2 array on every call, so callers can change the result without affecting
	/// later calls. Column 0 holds the property name and column 1 the type tag; for example [0,0]
	/// is "StageId", [0,1] is "int", and GetLength(0) is 42. Not virtual.
	/// </summary>
	public string[,] GetOrder()
	{
	return new string[,] {
{"StageId","int"},
{"ChapterId","int"},
{"ChapterName","string"},
{"StageName","string"},
{"StageDesc","string"},
{"StageDescNormal2","string"},
{"StageDescNormal3","string"},
{"StageDescAdvance2","string"},
{"StageDescAdvance3","string"},
{"IsMain","bool"},
{"BelongMainStageId","int"},
{"MapRes","string"},
{"Normal1DropId","int"},
{"Normal2DropId","int"},
{"Normal3DropId","int"},
{"Advance1DropId","int"},
{"Advance2DropId","int"},
{"Advance3DropId","int"},
{"PreStageId","int"},
{"IsBossStage","bool"},
{"BossCode","string"},
{"IsRepeat","bool"},
{"HaveChest","bool"},
{"RewardList","string"},
{"AdvanceDifficulty","float"},
{"NormalModelList","string"},
{"AdvanceModelList","string"},
{"TotalWave","int"},
{"NormalEachWaveMonster","string"},
{"AdvanceEachWaveMonster","string"},
{"NormalConditions","string"},
{"AdvanceConditions","string"},
{"MaxChallengeCount","string"},
{"MaxResetCount","int"},
{"ConsumeCoin","string"},
{"TotalConsumePower","string"},
{"StartConsumePower","string"},
{"EndConsumePower","string"},
{"LevelLimit","string"},
{"SizePercent","float"},
{"Coordinate","string"},
{"EXT","string"},
};
     }
}
