/*
 * Holds one entry of this table: a string id, type, difficulty, opening level, monster and award
 * strings, an index, a string map id and a difficulty power value. GetOrder returns them as
 * name/type rows in declaration order.
 */
using System;

[System.Serializable]
public class TripleItem : BaseProtocol
{
    public TripleItem()
    {

    }

    /// <summary>
    /// Unlike most ids in these classes, id and mapId are strings. Their rows in GetOrder say
    /// "string" to match.
    /// </summary>
    public string _id;
    public string id
    {
        get { return _id; }
        set { _id = value; }
    }

    public int _type;
    public int type
    {
        get { return _type; }
        set { _type = value; }
    }

    public int _diff;
    public int diff
    {
        get { return _diff; }
        set { _diff = value; }
    }

    /// <summary>
    /// 开启等级
    /// </summary>
    public int _openLv;
    public int openLv
    {
        get { return _openLv; }
        set { _openLv = value; }
    }

    /// <summary>
    /// The monster and award lists are single strings that this class stores without splitting.
    /// </summary>
    public string _monsters;
    public string monsters
    {
        get { return _monsters; }
        set { _monsters = value; }
    }

    public string _awards;
    public string awards
    {
        get { return _awards; }
        set { _awards = value; }
    }

    public int _index;
    public int index
    {
        get { return _index; }
        set { _index = value; }
    }

    public string _mapId;
    public string mapId
    {
        get { return _mapId; }
        set { _mapId = value; }
    }

    public int _diffGs;
    public int diffGs
    {
        get { return _diffGs; }
        set { _diffGs = value; }
    }

    /// <summary>
    /// Builds a new 9-by-2 array on each call. For example, GetOrder()[8,0] is "diffGs" and
    /// GetOrder()[8,1] is "int".
    /// </summary>
    public string[,] GetOrder()
    {
        return new string[,]
		{
			{"id",				"string"   },
			{"type",				"int"   },
			{"diff",			"int"   },
			{"openLv",				"int"   },
			{"monsters",			"string"   },
			{"awards",				"string"   },
			{"index",				"int"   },
			{"mapId",				"string"   },
			{"diffGs",				"int"   },
		};
    }
}
