/*
 * Holds one step's settings as serializable data: an id, target and interaction types, an
 * interaction widget name, a marked-widgets string, a dialogue id, enter and exit handler ids and
 * an extension string. Each underscore field has a same-named property that reads or writes it
 * directly. The properties are declared in a different order from the fields.
 */
using UnityEngine;
using System;

[System.Serializable]
public class StepInfoItem : BaseProtocol
{
    public int _Id;
    public int _TargetType;
    public int _InteractionType;
    public string _InteractionWidgetName;
    /// <summary>
    /// Held as one string; this class does not split or parse it.
    /// </summary>
    public string _MarkednessWidgets;
    public int _DialogueId;
    public int _EnterHandler;
    public int _ExitHandler;
    public string _Ext;
    public StepInfoItem() { }

	/// <summary>
	/// Returns a new 9-row name/type table in field declaration order, regardless of the order in
	/// which the properties appear below.
	/// </summary>
	public string[,] GetOrder() 
	{
		return new string[,] { {"Id","int"},{"TargetType","int"},{"InteractionType","int"},{"InteractionWidgetName","string"},{"MarkednessWidgets","string"},{"DialogueId","int"},{"EnterHandler","int"},{"ExitHandler","int"},{"Ext","string"}};
	}

	#region ///properties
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

	public int ExitHandler
	{
	    get
	    {
	        return _ExitHandler;
	    }
	    set
	    {
	        _ExitHandler = value;
	    }
	}

	public int EnterHandler
	{
	    get
	    {
	        return _EnterHandler;
	    }
	    set
	    {
	        _EnterHandler = value;
	    }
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

	public int TargetType
	{
	    get
	    {
	        return _TargetType;
	    }
	    set
	    {
	        _TargetType = value;
	    }
	}

	public int InteractionType
	{
	    get
	    {
	        return _InteractionType;
	    }
	    set
	    {
	        _InteractionType = value;
	    }
	}

	public string InteractionWidgetName
	{
	    get
	    {
	        return _InteractionWidgetName;
	    }
	    set
	    {
	        _InteractionWidgetName = value;
	    }
	}

	public string MarkednessWidgets
	{
	    get
	    {
	        return _MarkednessWidgets;
	    }
	    set
	    {
	        _MarkednessWidgets = value;
	    }
	}

	public int DialogueId
	{
	    get
	    {
	        return _DialogueId;
	    }
	    set
	    {
	        _DialogueId = value;
	    }
	}
	#endregion
}
