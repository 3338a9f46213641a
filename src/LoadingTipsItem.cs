/*
 * Holds one loading tip row: an id, a text id and a level range, all ints behind pass-through
 * properties, with GetOrder listing the four columns.
 */
using System;

[Serializable]
public class LoadingTipsItem : BaseProtocol
{
	public int _Id;

	public int _TextId;

	/// <summary>
	/// Nothing here keeps MinLevel at or below MaxLevel; the setters accept any pair.
	/// </summary>
	public int _MinLevel;

	public int _MaxLevel;

	#region implemented abstract members of Config

	public LoadingTipsItem ()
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

	public int TextId
	{
		get
		{
			return _TextId;
		}
		set
		{
			_TextId = value;
		}
	}

	public int MinLevel
	{
		get
		{
			return _MinLevel;
		}
		set
		{
			_MinLevel = value;
		}
	}

	public int MaxLevel
	{
		get
		{
			return _MaxLevel;
		}
		set
		{
			_MaxLevel = value;
		}
	}


	public string[,] GetOrder ()
	{
		string[,] Order = new string[4, 2] { { "Id", "int" }, { "TextId", "int" }, { "MinLevel", "int" }, { "MaxLevel", "int" } };		
		return Order;
	}
	#endregion

}
