/*
 * Holds the cost and per-role genius texts for one quality level. The costs are a stone string and
 * a coin string, and three roles each have a description string and a command string. GetOrder
 * lists all nine values as name/type rows in declaration order.
 */
using System;

[System.Serializable]
public class UpdateQualityItem : BaseProtocol
{
    public UpdateQualityItem()
    {

    }

    public int _QualityLevel;
    public int QualityLevel
    {
        get { return _QualityLevel; }
        set { _QualityLevel = value; }
    }

    /// <summary>
    /// Both costs are strings here, whereas UpdateStarItem and UpdateSkillItem store their coin
    /// costs as ints. Any number inside the string is not parsed by this class.
    /// </summary>
    public string _CostStone;
    public string CostStone
    {
        get { return _CostStone; }
        set { _CostStone = value; }
    }

    public string _CostCoin;
    public string CostCoin
    {
        get { return _CostCoin; }
        set { _CostCoin = value; }
    }


    /// <summary>
    /// The three roles repeat the same pattern, a Desc string followed by a CMD string, for
    /// Fighter, Assassin and Supporter. Adding a role means adding both fields, both properties and
    /// both GetOrder rows.
    /// </summary>
    public string _FighterGeniusDesc;
    public string FighterGeniusDesc
    {
        get { return _FighterGeniusDesc; }
        set { _FighterGeniusDesc = value; }
    }


    public string _FighterGeniusCMD;
    public string FighterGeniusCMD
    {
        get { return _FighterGeniusCMD; }
        set { _FighterGeniusCMD = value; }
    }


    public string _AssassinGeniusDesc;
    public string AssassinGeniusDesc
    {
        get { return _AssassinGeniusDesc; }
        set { _AssassinGeniusDesc = value; }
    }


    public string _AssassinGeniusCMD;
    public string AssassinGeniusCMD
    {
        get { return _AssassinGeniusCMD; }
        set { _AssassinGeniusCMD = value; }
    }

    public string _SupporterGeniusDesc;
    public string SupporterGeniusDesc
    {
        get { return _SupporterGeniusDesc; }
        set { _SupporterGeniusDesc = value; }
    }

    public string _SupporterGeniusCMD;
    public string SupporterGeniusCMD
    {
        get { return _SupporterGeniusCMD; }
        set { _SupporterGeniusCMD = value; }
    }


    /// <summary>
    /// Returns a new 9-by-2 array where only QualityLevel is "int". For example, GetOrder()[4,0] is
    /// "FighterGeniusCMD" with type "string".
    /// </summary>
    public string[,] GetOrder()
    {
        return new string[,]
		{
			{"QualityLevel",			"int"   },
			{"CostStone",				"string"   },
			{"CostCoin",			        "string"   },
            {"FighterGeniusDesc",           "string"   },
            {"FighterGeniusCMD",           "string"    },
            {"AssassinGeniusDesc",           "string"    },
            {"AssassinGeniusCMD",           "string"    },
            {"SupporterGeniusDesc",           "string"    },
            {"SupporterGeniusCMD",           "string"},
		};
    }
}
