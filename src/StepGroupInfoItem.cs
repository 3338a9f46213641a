/*
 * Pairs a step-group id with its step list, held as one string in _Steps. GetOrder returns the
 * two-row table Id/int, Steps/string.
 */
using UnityEngine;
using System;

[System.Serializable]
public class StepGroupInfoItem : BaseProtocol
{
    public int _Id;
    public string _Steps;
    public StepGroupInfoItem() { }

	public string[,] GetOrder() 
	{
		return new string[,] { {"Id","int"},{"Steps","string"}};
	}

	#region ///properties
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

	public string Steps
	{
	    get
	    {
	        return _Steps;
	    }
	    set
	    {
	        _Steps = value;
	    }
	}
	#endregion
}
