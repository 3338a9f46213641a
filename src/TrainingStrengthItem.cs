/*
 * Describes one training-strength entry: its id, type, buff strings, the item and copper it costs,
 * and the item and diamond blessing factors. Every value sits in a public underscored field behind
 * a lower-case property of the same name. GetOrder lists the properties in declaration order.
 */
using System;

[System.Serializable]
public class TrainingStrengthItem : BaseProtocol
{
    public TrainingStrengthItem()
    {

    }

    /// <summary>
    /// Id
    /// </summary>
    public int _id;
    public int id
    {
        get { return _id; }
        set { _id = value; }
    }

    /// <summary>
    /// buff
    /// </summary>
    public string _buff;
    /// <summary>
    /// The buff columns are kept as raw strings, and this class never parses them. Any inner format
    /// is therefore up to the code that reads the property.
    /// </summary>
    public string buff
    {
        get { return _buff; }
        set { _buff = value; }
    }

    /// <summary>
    /// 总加成比例
    /// </summary>
    public string _totalBuff;
    public string totalBuff
    {
        get { return _totalBuff; }
        set { _totalBuff = value; }
    }

    /// <summary>
    /// 比例加成
    /// </summary>
    public string _pointBuff;
    public string pointBuff
    {
        get { return _pointBuff; }
        set { _pointBuff = value; }
    }

    /// <summary>
    /// 类型
    /// </summary>
    public int _type;
    public int type
    {
        get { return _type; }
        set { _type = value; }
    }

    /// <summary>
    /// 消耗道具Id
    /// </summary>
    public string _costItem;
    /// <summary>
    /// The cost item id is a string, not an int. Any separators or multiple ids inside it pass
    /// through unchanged.
    /// </summary>
    public string costItem
    {
        get { return _costItem; }
        set { _costItem = value; }
    }

    /// <summary>
    /// 道具祝福系数
    /// </summary>
    public int _itemRate;
    public int itemRate
    {
        get { return _itemRate; }
        set { _itemRate = value; }
    }

    /// <summary>
    /// 消耗铜钱
    /// </summary>
    public int _costGold;
    public int costGold
    {
        get { return _costGold; }
        set { _costGold = value; }
    }

    /// <summary>
    /// 钻石祝福系数
    /// </summary>
    public int _diamondRate;
    public int diamondRate
    {
        get { return _diamondRate; }
        set { _diamondRate = value; }
    }


    /// <summary>
    /// Returns a new 9-by-2 array. Its names match the lower-case property spellings exactly, for
    /// example row 6 is "itemRate" with type "int".
    /// </summary>
    public string[,] GetOrder()
    {
        return new string[,]
		{
			{"id",				"int"   },
			{"buff",           "string"   },
			{"totalBuff",           "string"    },
            {"pointBuff",           "string"    },
            {"type",           "int"    },
            {"costItem",           "string"    },
            {"itemRate",           "int"    },
            {"costGold",           "int"    },
            {"diamondRate",           "int"    },
		};
    }
}
