/*
 * Maps one int id to a text string; GetOrder names the two columns "id" and "txt", matching the
 * lower-case properties over _Id and _Txt.
 */
using System;

[Serializable]
public class LangItem : BaseProtocol
{
	public int _Id;
	public string _Txt;

	#region implemented abstract members of Config

	public LangItem ()
	{
	}

	public string[,] GetOrder ()
	{
		string[,] Order = new string[2, 2] { { "id", "int" }, { "txt", "string" } };
		return Order;
	}

	#endregion

	public int id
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

	public string txt
	{
		get
		{
			return _Txt;
		}
		set
		{
			_Txt = value;
		}
	}
}
