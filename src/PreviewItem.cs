/*
 * Holds one preview row of an int count and three strings, behind lower-case properties named as
 * in GetOrder ("num", "starLevel", "heroId", "itemId") over capitalised fields.
 */
using System;

[Serializable]
public class PreviewItem : BaseProtocol
{
	public int _Num;
	public string _StarLevel;
	/// <summary>
	/// heroId and itemId are strings, so they are passed on as stored, unparsed.
	/// </summary>
	public string _HeroId;
	public string _ItemId;

	#region implemented abstract members of Config

	public PreviewItem ()
	{
	}

	public string[,] GetOrder ()
	{
		string[,] Order = new string[4, 2] { { "num", "int" }, { "starLevel", "string" }, { "heroId", "string" }, { "itemId", "string" } };		
		return Order;
	}
	#endregion

	public int num
	{
		get
		{
			return _Num;
		}
		set
		{
			_Num = value;
		}
	}

	public string starLevel
	{
		get
		{
			return _StarLevel;
		}
		set
		{
			_StarLevel = value;
		}
	}

	public string heroId
	{
		get
		{
			return _HeroId;
		}
		set
		{
			_HeroId = value;
		}
	}

	public string itemId
	{
		get
		{
			return _ItemId;
		}
		set
		{
			_ItemId = value;
		}
	}
}
