/*
 * Extends ConsumeInfoItem with a star level and three ids (ComId, ChangeId, BornId), each in an
 * underscore field with a pass-through property.
 */
using UnityEngine;
using System;

[System.Serializable]
public class StoneInfoItem : ConsumeInfoItem
{

    public int _StarLevel;
    public int _ComId;
    public int _ChangeId;
    public int _BornId;
    public StoneInfoItem() { }


    /// <summary>
    /// Overrides the inherited table with a new 20-row one. The rows run ItemId through CanAdd,
    /// then BornId, ExcudeId, StarLevel and ChangeId, so BornId comes before StarLevel despite the
    /// field order.
    /// </summary>
    public override string[,] GetOrder()
    {
        return new string[,] { {"ItemId","int"},{"Name","string"},{"Remark","string"},{"Lv","int"},{"UseRemark","string"},{"OutPrice","int"},{"UseType","byte"},{"Img","int"},{"CategoryI","byte"},{"CategoryII","int"},{"Color","byte"},{"OrderId","int"},{"Colour","string"},{"IsRemark","bool"},{"ItemSource","string"},{"CanAdd","bool"},{"BornId","int"},{"ExcudeId","int"},{"StarLevel","int"},{"ChangeId","int"}};
    }

	#region ///properties
	public int StarLevel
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

	public int ComId
	{
	    get
	    {
	        return _ComId;
	    }
	    set
	    {
	        _ComId = value;
	    }
	}

	public int ChangeId
	{
	    get
	    {
	        return _ChangeId;
	    }
	    set
	    {
	        _ChangeId = value;
	    }
	}

	public int BornId
	{
	    get
	    {
	        return _BornId;
	    }
	    set
	    {
	        _BornId = value;
	    }
	}
	#endregion
}
