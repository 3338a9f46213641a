/*
 * Holds one target-selector setting as serializable data: selector id, minimum and maximum
 * distance, target type, three selection priorities, area-of-effect type, area, maximum count and
 * an extension string. Each underscore field is read and written through a same-named property
 * with no checks. GetOrder returns an 11-row name/type table in field order.
 */
using UnityEngine;
using System;

[System.Serializable]
public class TargetSelectorItem : BaseProtocol
{
    public int _SelectorId;
    /// <summary>
    /// MinDistance and MaxDistance are stored independently, and nothing here keeps min at or below
    /// max, so a record with 5 and 3 is held as given.
    /// </summary>
    public float _MinDistance;
    public float _MaxDistance;
    public int _TargetType;
    public int _StateSelectPriority;
    public int _ProfessionSelectPriority;
    public int _NormalSelectPriority;
    public int _AOEType;
    public float _AOEArea;
    /// <summary>
    /// AOEMaxCount defaults to 0 on a new item and is stored without a range check.
    /// </summary>
    public int _AOEMaxCount;
    public string _Ext;
    public TargetSelectorItem() { }

	public string[,] GetOrder() 
	{
		return new string[,] { {"SelectorId","int"},{"MinDistance","float"},{"MaxDistance","float"},{"TargetType","int"},{"StateSelectPriority","int"},{"ProfessionSelectPriority","int"},{"NormalSelectPriority","int"},{"AOEType","int"},{"AOEArea","float"},{"AOEMaxCount","int"},{"Ext","string"}};
	}

	#region ///properties
	/// <summary>
	/// The properties start with ProfessionSelectPriority and do not follow field or GetOrder
	/// order. Declaration order has no effect on what they return.
	/// </summary>
	public int ProfessionSelectPriority
	{
	    get
	    {
	        return _ProfessionSelectPriority;
	    }
	    set
	    {
	        _ProfessionSelectPriority = value;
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

	public int SelectorId
	{
	    get
	    {
	        return _SelectorId;
	    }
	    set
	    {
	        _SelectorId = value;
	    }
	}

	public float MinDistance
	{
	    get
	    {
	        return _MinDistance;
	    }
	    set
	    {
	        _MinDistance = value;
	    }
	}

	public float MaxDistance
	{
	    get
	    {
	        return _MaxDistance;
	    }
	    set
	    {
	        _MaxDistance = value;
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

	public int StateSelectPriority
	{
	    get
	    {
	        return _StateSelectPriority;
	    }
	    set
	    {
	        _StateSelectPriority = value;
	    }
	}

	public int NormalSelectPriority
	{
	    get
	    {
	        return _NormalSelectPriority;
	    }
	    set
	    {
	        _NormalSelectPriority = value;
	    }
	}

	public int AOEType
	{
	    get
	    {
	        return _AOEType;
	    }
	    set
	    {
	        _AOEType = value;
	    }
	}

	public float AOEArea
	{
	    get
	    {
	        return _AOEArea;
	    }
	    set
	    {
	        _AOEArea = value;
	    }
	}

	public int AOEMaxCount
	{
	    get
	    {
	        return _AOEMaxCount;
	    }
	    set
	    {
	        _AOEMaxCount = value;
	    }
	}
	#endregion
}
