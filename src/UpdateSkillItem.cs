/*
 * Holds a skill level with four separate coin costs, all ints, and lists them through GetOrder.
 */
using System;

[System.Serializable]
public class UpdateSkillItem : BaseProtocol
{
    public UpdateSkillItem()
    {

    }

    public int _SkillLevel;
    public int SkillLevel
    {
        get { return _SkillLevel; }
        set { _SkillLevel = value; }
    }

    /// <summary>
    /// The four costs are numbered 1 to 4 in separate fields rather than an array, so each needs
    /// its own GetOrder row.
    /// </summary>
    public int _CostCoin1;
    public int CostCoin1
    {
        get { return _CostCoin1; }
        set { _CostCoin1 = value; }
    }

    public int _CostCoin2;
    public int CostCoin2
    {
        get { return _CostCoin2; }
        set { _CostCoin2 = value; }
    }

    public int _CostCoin3;
    public int CostCoin3
    {
        get { return _CostCoin3; }
        set { _CostCoin3 = value; }
    }

    public int _CostCoin4;
    public int CostCoin4
    {
        get { return _CostCoin4; }
        set { _CostCoin4 = value; }
    }

    /// <summary>
    /// Returns a new 5-by-2 array with every type "int". SkillLevel comes first and CostCoin1 to
    /// CostCoin4 follow in order.
    /// </summary>
    public string[,] GetOrder()
    {
        return new string[,]
		{
			{"SkillLevel",				"int"   },
			{"CostCoin1",			"int"   },
			{"CostCoin2",			"int"   },
            {"CostCoin3",			"int"   },
            {"CostCoin4",			"int"   },
		};
    }
}
