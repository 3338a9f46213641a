/*
 * Holds one rank band, a begin and end rank with a reward string, behind pass-through properties;
 * GetOrder lists the three columns.
 */
using System;

[Serializable]
public class MindRankItem : BaseProtocol
{
	public int _rankBegin;
	/// <summary>
	/// No check keeps rankEnd at or above rankBegin.
	/// </summary>
	public int _rankEnd;
	public string _reward;

	#region implemented abstract members of Config

	public MindRankItem ()
	{
	}

	public int rankBegin
	{
		get
		{
			return _rankBegin;
		}
		set
		{
			_rankBegin = value;
		}
	}

	public int rankEnd
	{
		get
		{
			return _rankEnd;
		}
		set
		{
			_rankEnd = value;
		}
	}

	public string reward
	{
		get
		{
			return _reward;
		}
		set
		{
			_reward = value;
		}
	}


	public string[,] GetOrder ()
	{
		string[,] Order = new string[3, 2] { { "rankBegin", "int" }, { "rankEnd", "int" }, { "reward", "string" } };
		return Order;
	}
	#endregion

}
