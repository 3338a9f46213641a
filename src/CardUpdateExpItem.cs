/*
 * Pairs a Level with its NeedExp as two ints; GetOrder builds a new table listing both, in that
 * order.
 */
using System;

[Serializable]
public class CardUpdateExpItem : BaseProtocol
{
	public int _Level;
	public int _NeedExp;

	public int Level
	{
		set { _Level = value; }
		get { return _Level; }
	}
	public int NeedExp
	{
		set { _NeedExp = value; }
		get { return _NeedExp; }
	}
	public string[,] GetOrder()
	{
		return new string[,]{
			{"Level","int"},
			{"NeedExp","int"},
		};
	}
}
