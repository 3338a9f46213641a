/*
 * Holds one floor's data: common, sweep and first-clear award strings, the opening and suggested
 * power values, and the sweep cost. GetOrder lists them as seven name/type rows in declaration
 * order.
 */
using System;

[System.Serializable]
public class bloodypalaceItem : BaseProtocol
{
    public bloodypalaceItem()
    {

    }

    /// <summary>
    /// 层数
    /// </summary>
    public int _floor;
    public int floor
    {
        get { return _floor; }
        set { _floor = value; }
    }

    /// <summary>
    /// 通关奖励
    /// </summary>
    public string _commonAward;
    public string commonAward
    {
        get { return _commonAward; }
        set { _commonAward = value; }
    }

    /// <summary>
    /// 扫荡奖励
    /// </summary>
    public string _specialAward;
    public string specialAward
    {
        get { return _specialAward; }
        set { _specialAward = value; }
    }

    /// <summary>
    /// 开启战力
    /// </summary>
    public int _openGs;
    /// <summary>
    /// openGs and diffGs are independent ints, and nothing here requires one to be at least the
    /// other.
    /// </summary>
    public int openGs
    {
        get { return _openGs; }
        set { _openGs = value; }
    }

    /// <summary>
    /// 建议战力
    /// </summary>
    public int _diffGs;
    public int diffGs
    {
        get { return _diffGs; }
        set { _diffGs = value; }
    }

    /// <summary>
    /// 扫荡消耗
    /// </summary>
    public int _sweepCost;
    public int sweepCost
    {
        get { return _sweepCost; }
        set { _sweepCost = value; }
    }

    /// <summary>
    /// 首次通关奖励
    /// </summary>
    public string _firstCrossAward;
    public string firstCrossAward
    {
        get { return _firstCrossAward; }
        set { _firstCrossAward = value; }
    }

    /// <summary>
    /// Builds a new 7-by-2 array on each call. The trailing comma after the last row adds no row,
    /// and GetOrder()[6,0] is "firstCrossAward" with type "string".
    /// </summary>
    public string[,] GetOrder()
    {
        return new string[,]
		{
			{"floor",				"int"   },
			{"commonAward",				"string"   },
			{"specialAward",			"string"   },
			{"openGs",				"int"   },
			{"diffGs",				"int"   },
			{"sweepCost",				"int"   },
			{"firstCrossAward",				"string"   },
		};
    }
}
