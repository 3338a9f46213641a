/*
 * Holds one step of a UI guide. Its data covers the owning group, target and interaction types,
 * the widget names to point at, the effect position, three UI depths, a model name, a dialogue id,
 * enter and exit handler ids, an X/Y position, tip text and its background resource, and free user
 * data. Every value is a public underscored field behind a property that only reads or writes it.
 * GetOrder returns a fixed table of property names with their type names.
 */
using System;

[System.Serializable]
public class UIGuideItem : BaseProtocol
{
    public UIGuideItem()
    {

    }

    /// <summary>
    /// ID
    /// </summary>
    public int _Id;
    public int Id
    {
        get { return _Id; }
        set { _Id = value; }
    }

    /// <summary>
    /// 所属指引组ID
    /// </summary>
    public int _GroupId;
    public int GroupId
    {
        get { return _GroupId; }
        set { _GroupId = value; }
    }

    /// <summary>
    /// 目标类型
    /// </summary>
    public int _TargetType;
    /// <summary>
    /// TargetType and InteractionType are plain ints, and this class attaches no meaning or range
    /// check to their values.
    /// </summary>
    public int TargetType
    {
        get { return _TargetType; }
        set { _TargetType = value; }
    }

    /// <summary>
    /// 互动类型
    /// </summary>
    public int _InteractionType;
    public int InteractionType
    {
        get { return _InteractionType; }
        set { _InteractionType = value; }
    }

    /// <summary>
    /// 互动控件名称
    /// </summary>
    public string _InteractionWidgetName;
    /// <summary>
    /// The widget to interact with is looked up by name, so this string must match the widget name
    /// exactly as written.
    /// </summary>
    public string InteractionWidgetName
    {
        get { return _InteractionWidgetName; }
        set { _InteractionWidgetName = value; }
    }

    /// <summary>
    /// 备选控件列表
    /// </summary>
    public string _MarkednessWidgets;
    /// <summary>
    /// The alternate widgets are kept as one string. This class does no splitting, so any list
    /// separator is left to whoever reads the value.
    /// </summary>
    public string MarkednessWidgets
    {
        get { return _MarkednessWidgets; }
        set { _MarkednessWidgets = value; }
    }

    /// <summary>
    /// 光效点缀位置
    /// </summary>
    public string _EffPoxition;
    /// <summary>
    /// The property keeps the spelling EffPoxition, and its row in GetOrder uses that same
    /// spelling.
    /// </summary>
    public string EffPoxition
    {
        get { return _EffPoxition; }
        set { _EffPoxition = value; }
    }

    /// <summary>
    /// 蒙版UI层级
    /// </summary>
    public int _MaskDepth;
    /// <summary>
    /// The three depth values are separate ints for the mask, the explanation text and the bottom
    /// message. Nothing here orders them or checks them against one another.
    /// </summary>
    public int MaskDepth
    {
        get { return _MaskDepth; }
        set { _MaskDepth = value; }
    }

    /// <summary>
    /// 文本UI层级
    /// </summary>
    public int _ExplainDepth;
    public int ExplainDepth
    {
        get { return _ExplainDepth; }
        set { _ExplainDepth = value; }
    }

    /// <summary>
    /// 脚底文本层级
    /// </summary>
    public int _StopMsgDepth;
    public int StopMsgDepth
    {
        get { return _StopMsgDepth; }
        set { _StopMsgDepth = value; }
    }

    /// <summary>
    /// 模型既定名称
    /// </summary>
    public string _ModelName;
    public string ModelName
    {
        get { return _ModelName; }
        set { _ModelName = value; }
    }

    /// <summary>
    /// 对话内容ID
    /// </summary>
    public int _DialogueId;
    /// <summary>
    /// DialogueId, EnterHandler and ExitHandler are numeric ids stored as-is. Nothing here checks
    /// that they exist.
    /// </summary>
    public int DialogueId
    {
        get { return _DialogueId; }
        set { _DialogueId = value; }
    }

    /// <summary>
    /// 进入句柄
    /// </summary>
    public int _EnterHandler;
    public int EnterHandler
    {
        get { return _EnterHandler; }
        set { _EnterHandler = value; }
    }

    /// <summary>
    /// 退出句柄
    /// </summary>
    public int _ExitHandler;
    public int ExitHandler
    {
        get { return _ExitHandler; }
        set { _ExitHandler = value; }
    }

    /// <summary>
    /// X坐标
    /// </summary>
    public int _PositionX;
    /// <summary>
    /// PositionX and PositionY are whole-number coordinates with no unit or bounds applied by this
    /// class.
    /// </summary>
    public int PositionX
    {
        get { return _PositionX; }
        set { _PositionX = value; }
    }

    /// <summary>
    /// Y坐标
    /// </summary>
    public int _PositionY;
    public int PositionY
    {
        get { return _PositionY; }
        set { _PositionY = value; }
    }

    /// <summary>
    /// 文本内容
    /// </summary>
    public string _Tips;
    public string Tips
    {
        get { return _Tips; }
        set { _Tips = value; }
    }

    /// <summary>
    /// 文本底图
    /// </summary>
    public string _TipsRes;
    public string TipsRes
    {
        get { return _TipsRes; }
        set { _TipsRes = value; }
    }

    /// <summary>
    /// 自定义数据
    /// </summary>
    public string _UserData;
    /// <summary>
    /// UserData is an open string for custom data that this class never inspects.
    /// </summary>
    public string UserData
    {
        get { return _UserData; }
        set { _UserData = value; }
    }
    /// <summary>
    /// Builds a new array on every call, with 18 rows of property name and type name. Each type is
    /// either "int" or "string", for example GetOrder()[0,0] is "Id" with type "int".
    /// </summary>
    public string[,] GetOrder()
    {
        return new string[,]
		{
			{ "Id",				"int"       },
			{ "TargetType",		"int"       },
			{ "InteractionType",    "int"   },
			{ "InteractionWidgetName",      "string"    },
			{ "MarkednessWidgets",          "string"    },
			{ "EffPoxition",        "string"            },
	        { "MaskDepth",          "int"               },
            { "ExplainDepth",       "int"               },
            { "StopMsgDepth",       "int"               },
            { "ModelName",          "string"            },
            { "DialogueId",         "int"               },
            { "EnterHandler",       "int"               },
            { "ExitHandler",        "int"               },
            { "PositionX",          "int"               },
            { "PositionY",          "int"               },
            { "Tips",               "string"            },
            { "TipsRes",            "string"            },
            { "UserData",           "string"            }
		};
    }
}
