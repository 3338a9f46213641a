/*
 * Holds one VIP privilege row: a number plus privilege and system strings. GetOrder lists the
 * three in declaration order.
 */
using System;

[System.Serializable]
public class VipPrivilege : BaseProtocol
{
    public VipPrivilege()
    {

    }

    public int _number;
    public int number
    {
        get { return _number; }
        set { _number = value; }
    }

    public string _privilege;
    public string privilege
    {
        get { return _privilege; }
        set { _privilege = value; }
    }

    public string _system;
    public string system
    {
        get { return _system; }
        set { _system = value; }
    }


    /// <summary>
    /// Returns a new 3-by-2 array. Only "number" is typed "int".
    /// </summary>
    public string[,] GetOrder()
    {
        return new string[,]
		{
			{"number",				"int"   },
			{"privilege",			"string"   },
			{"system",			"string"    },
		};
    }
}
