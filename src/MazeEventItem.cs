/*
 * Holds one maze event record of two ints and three strings behind pass-through properties, with
 * GetOrder listing the five columns.
 */
using System;

[Serializable]
public class MazeEventItem : BaseProtocol
{
	public int _EventId;
	/// <summary>
	/// GetOrder tags Type "byte" while the field is an int.
	/// </summary>
	public int _Type;
	public string _Title;
	public string _Content;
	/// <summary>
	/// Ext stays an unparsed string; any structure in it is not read here.
	/// </summary>
	public string _Ext;

	#region implemented abstract members of Config

	public MazeEventItem ()
	{
	}
	


	public string[,] GetOrder ()
	{
		string[,] Order = new string[5, 2] { { "EventId", "int" }, { "Type", "byte" }, { "Title", "string" }, { "Content", "string" }, { "Ext", "string" } };
		return Order;
	}
	#endregion

	public int EventId
	{
		get
		{
			return _EventId;
		}
		set
		{
			_EventId = value;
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

	public string Title
	{
		get
		{
			return _Title;
		}
		set
		{
			_Title = value;
		}
	}

	public string Content
	{
		get
		{
			return _Content;
		}
		set
		{
			_Content = value;
		}
	}

	public string Ext
	{
		get
		{
			return _Ext;
		}
		set
		{
			_Ext = value;
		}
	}
}
