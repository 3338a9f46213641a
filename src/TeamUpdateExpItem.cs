/*
 * Holds one level's figures: the hero and team experience needed, the power gained and the friend
 * limit. Each is an int field behind a plain property, listed in declaration order by GetOrder.
 */
using System;

[System.Serializable]
public class TeamUpdateExpItem : BaseProtocol
{
    public TeamUpdateExpItem()
    {

    }

    public int _Level;
    public int Level
    {
        get { return _Level; }
        set { _Level = value; }
    }

    public int _HeroNeedExp;
    public int HeroNeedExp
    {
        get { return _HeroNeedExp; }
        set { _HeroNeedExp = value; }
    }

    public int _TeamNeedExp;
    public int TeamNeedExp
    {
        get { return _TeamNeedExp; }
        set { _TeamNeedExp = value; }
    }

    public int _GainPower;
    public int GainPower
    {
        get { return _GainPower; }
        set { _GainPower = value; }
    }

    public int _FriendMaxNum;
    public int FriendMaxNum
    {
        get { return _FriendMaxNum; }
        set { _FriendMaxNum = value; }
    }

    /// <summary>
    /// Returns a fresh 5-by-2 name/type array in which every type is "int". The trailing comma
    /// after the last row is legal and adds no row, so GetLength(0) is 5.
    /// </summary>
    public string[,] GetOrder()
    {
        return new string[,]
		{
			{"Level",				"int"   },
			{"HeroNeedExp",			"int"   },
			{"TeamNeedExp",			"int"   },
			{"GainPower",			"int"   },
			{"FriendMaxNum",		"int"   },
		};
    }
}
