/*
 * Holds one activity tab record of three ints and four strings, each behind a pass-through
 * property, with GetOrder listing the seven columns in declaration order.
 */
using System;

[Serializable]
public class OpActivitiesItem : BaseProtocol
{
    public int _Id;
    public string _TagName;
    public int _TagIconId;
    public string _TitleName;
    public string _ModuleName;
    public int _Order;
    public string _Params;

	#region implemented abstract members of Config

	public OpActivitiesItem ()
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

	public string TagName
	{
		get
		{
			return _TagName;
		}
		set
		{
			_TagName = value;
		}
	}

	public int TagIconId
	{
		get
		{
			return _TagIconId;
		}
		set
		{
			_TagIconId = value;
		}
	}

	public string TitleName
	{
		get
		{
			return _TitleName;
		}
		set
		{
			_TitleName = value;
		}
	}

	public string ModuleName
	{
		get
		{
			return _ModuleName;
		}
		set
		{
			_ModuleName = value;
		}
	}

	public int Order
	{
		get
		{
			return _Order;
		}
		set
		{
			_Order = value;
		}
	}

	public string Params
	{
		get
		{
			return _Params;
		}
		set
		{
			_Params = value;
		}
	}
	
	public string[,] GetOrder ()
	{
		// Inside GetOrder the local array named Order hides the int property of the same name, so
		// this method never reads or changes the property; the "Order" row only names that column.
		string[,] Order = new string[7, 2] { { "Id", "int" }, { "TagName", "string" }, { "TagIconId", "int" }, { "TitleName", "string" }, { "ModuleName", "string" }, { "Order", "int" }, { "Params", "string" } };		
		return Order;
	}
	#endregion
}
