/*
 * Pairs an int Id with a Lineup string, kept unparsed, behind pass-through properties; GetOrder
 * lists these two columns with their type tags.
 */
using System;

[Serializable]
public class LineupItem : BaseProtocol
{
	public int _Id;

	public string _Lineup;

	#region implemented abstract members of Config

	public LineupItem ()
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

	public string Lineup
	{
		get
		{
			return _Lineup;
		}
		set
		{
			_Lineup = value;
		}
	}


	public string[,] GetOrder ()
	{
		string[,] Order = new string[2, 2] { { "Id", "int" }, { "Lineup", "string" } };		
		return Order;
	}
	#endregion

}
