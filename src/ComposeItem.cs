/*
 * Holds one compose record of seven values behind pass-through properties, and GetOrder lists them
 * in declaration order with type tags.
 */
using System;
[System.Serializable]
public class ComposeItem : BaseProtocol
{
	public int _CompId;
	public int CompId
	{
		get { return this._CompId; }
		set { this._CompId = value; }
	}
	public int _Type;
	public int Type
	{
		get { return this._Type; }
		set { this._Type = value; }
	}
	public string _Sources;
	public string Sources
	{
		get { return this._Sources; }
		set { this._Sources = value; }
	}
	public string _Results;
	public string Results
	{
		get { return this._Results; }
		set { this._Results = value; }
	}
	public int _Money;
	public int Money
	{
		get { return this._Money; }
		set { this._Money = value; }
	}
	public int _Rmb;
	public int Rmb
	{
		get { return this._Rmb; }
		set { this._Rmb = value; }
	}
	public int _RunCount;
	public int RunCount
	{
		get { return this._RunCount; }
		set { this._RunCount = value; }
	}
	/// <summary>
	/// Virtual, so a subclass can replace the column list. Each call returns a new 7-by-2 array,
	/// and Sources and Results are its only "string" columns.
	/// </summary>
	public virtual string[,] GetOrder()
{
	return new string[,] {
{"CompId","int"},
{"Type","int"},
{"Sources","string"},
{"Results","string"},
{"Money","int"},
{"Rmb","int"},
{"RunCount","int"},
};
     }
}
