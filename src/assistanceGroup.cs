/*
 * Holds one assistance slot level: slot id, level, cost and property as ints, plus description and
 * title strings. GetOrder lists these six in declaration order.
 */
using System;

[System.Serializable]
public class assistanceGroup : BaseProtocol
{
    public assistanceGroup()
    {

    }

    public int _SlotId;
    public int SlotId
    {
        get { return _SlotId; }
        set { _SlotId = value; }
    }

    public int _level;
    public int level
    {
        get { return _level; }
        set { _level = value; }
    }

    public int _cost;
    public int cost
    {
        get { return _cost; }
        set { _cost = value; }
    }

    /// <summary>
    /// property is an int value stored with no range check here.
    /// </summary>
    public int _property;
    public int property
    {
        get { return _property; }
        set { _property = value; }
    }

    public string _description;
    public string description
    {
        get { return _description; }
        set { _description = value; }
    }

    public string _title;
    public string title
    {
        get { return _title; }
        set { _title = value; }
    }

    /// <summary>
    /// Returns a new 6-by-2 array. The first four rows are "int" and the last two, description and
    /// title, are "string".
    /// </summary>
    public string[,] GetOrder()
    {
        return new string[,]
		{
			{"SlotId",				"int"   },
			{"level",				"int"   },
			{"cost",			"int"   },
			{"property",			"int"   },
			{"description",				"string"   },
            {"title","string" }
		};
    }
}
