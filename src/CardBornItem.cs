/*
 * Holds one row of six int values with pass-through properties; GetOrder builds a new name/type
 * table in declaration order.
 */
using System;

[Serializable]
public class CardBornItem : BaseProtocol
{
	public int _BornId;
	public int _CardId;
	public int _Level;
	public int _StarLevel;
	public int _Quality;
	public int _Tenacity;

	/// <summary>
	/// StarLevel and Quality are int fields but are listed here as "byte"; the other four rows say
	/// "int".
	/// </summary>
	public string[,] GetOrder()
	{
		return new string[,]{
			{"BornId","int"},
			{"CardId","int"},
			{"Level","int"},
			{"StarLevel","byte"},
			{"Quality","byte"},
			{"Tenacity","int"},
		};
	}

	public int BornId
	{
		set { _BornId = value; }
		get { return _BornId; }
	}
	public int CardId
	{
		set { _CardId = value; }
		get { return _CardId; }
	}
	public int Level
	{
		set { _Level = value; }
		get { return _Level; }
	}
	public int StarLevel
	{
		set { _StarLevel = value; }
		get { return _StarLevel; }
	}
	public int Quality
	{
		set { _Quality = value; }
		get { return _Quality; }
	}
	public int Tenacity
	{
		set { _Tenacity = value; }
		get { return _Tenacity; }
	}
}
