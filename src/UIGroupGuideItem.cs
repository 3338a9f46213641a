/*
 * Holds one guide group row: an id, a step-group string, an interaction type string and a save
 * step. GetOrder exposes these four properties as ordered name/type pairs.
 */
using System;

[System.Serializable]
public class UIGroupGuideItem : BaseProtocol
{
    public UIGroupGuideItem()
    {

    }

    /// <summary>
    /// ID
    /// </summary>
    public int _Id;
    public int Id {
        get { return _Id; }
        set { _Id = value; }
    }

    /// <summary>
    /// 步骤组
    /// </summary>
    public string _Step;
    public string Step {
        get { return _Step; }
        set { _Step = value; }
    }

    /// <summary>
    /// 互动类型
    /// </summary>
    public string _Type;
    /// <summary>
    /// Type is a string here, while UIGuideItem keeps its interaction type as an int.
    /// </summary>
    public string Type {
        get { return _Type; }
        set { _Type = value; }
    }
    /// <summary>
    /// 保存步骤
    /// </summary>
    public int _SaveStep;
    public int SaveStep
    {
        get { return _SaveStep; }
        set { _SaveStep = value; }
    }

    /// <summary>
    /// Returns a new 4-by-2 array. Only Id and SaveStep are typed "int".
    /// </summary>
    public string[,] GetOrder()
    {
        return new string[,]
		{
			{"Id",				"int"   },
			{"Step",           "string"   },
			{"Type",           "string"    },
            { "SaveStep",           "int"   },
		};
    }
}
