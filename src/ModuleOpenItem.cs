/*
 * Pairs a Level with a module name and id, all behind pass-through properties, and GetOrder lists
 * the three columns in declaration order.
 */
using System;

[Serializable]
public class ModuleOpenItem : BaseProtocol
{
	public int _Level;
	public string _ModuleName;
	public int _ModuleId ;
	#region implemented abstract members of Config
	
	public ModuleOpenItem ()
	{
	  
	}
	
	/// <summary>
	/// A new array is built per call, so a caller may alter it freely.
	/// </summary>
	public string[,] GetOrder ()
	{
		string[,] Order = new string[3, 2] { { "Level", "int" }, { "ModuleName", "string" }, { "ModuleId", "int" } };
		return Order;
	}
	#endregion

	public int Level
	{
		get
		{
			return _Level;
		}
		set
		{
			_Level = value;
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

	public int ModuleId
	{
		get
		{
			return _ModuleId;
		}
		set
		{
			_ModuleId = value;
		}
	}
}
