/*
 * Holds one seven-value inspire record. GetOrder is declared before the fields it describes, which
 * has no effect on behavior.
 */
using System;
[System.Serializable]
public class GuildInspireItem : BaseProtocol
{
	/// <summary>
	/// Returns a new 7-by-2 array in which every value except InspireDesc is tagged "int".
	/// DelayTime here is an int, unlike the float DelayTime in EffectEditorConfigItem.
	/// </summary>
	public string[,] GetOrder()
	{
	return new string[,] {
{"InspireId","int"},
{"InspireDesc","string"},
{"OperationId","int"},
{"DelayTime","int"},
{"ProIcon","int"},
{"InspireCost","int"},
{"Score","int"},
};
     }
	public int _InspireId;
	public int InspireId
	{
		get { return this._InspireId; }
		set { this._InspireId = value; }
	}
	public string _InspireDesc;
	public string InspireDesc
	{
		get { return this._InspireDesc; }
		set { this._InspireDesc = value; }
	}
	public int _OperationId;
	public int OperationId
	{
		get { return this._OperationId; }
		set { this._OperationId = value; }
	}
	public int _DelayTime;
	public int DelayTime
	{
		get { return this._DelayTime; }
		set { this._DelayTime = value; }
	}
	public int _ProIcon;
	public int ProIcon
	{
		get { return this._ProIcon; }
		set { this._ProIcon = value; }
	}
	public int _InspireCost;
	public int InspireCost
	{
		get { return this._InspireCost; }
		set { this._InspireCost = value; }
	}
	public int _Score;
	public int Score
	{
		get { return this._Score; }
		set { this._Score = value; }
	}
}
