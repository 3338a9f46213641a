/*
 * Holds one main-menu button row: open level, button name, a red_point value, button id, icon and
 * an open-condition text. Several properties wrap fields with different names, and GetOrder uses
 * the property names.
 */
using System;

[System.Serializable]
public class mainMenuOpenItem : BaseProtocol
{
    public mainMenuOpenItem()
    {

    }

    /// <summary>
    /// Level
    /// </summary>
    public int _Level;
    /// <summary>
    /// openLevel reads and writes _Level, and buttonName wraps _ModuleName. The names in GetOrder
    /// follow the properties, not the fields.
    /// </summary>
    public int openLevel
    {
        get { return _Level; }
        set { _Level = value; }
    }

    /// <summary>
    /// ModuleName
    /// </summary>
    public string _ModuleName;
    public string buttonName
    {
        get { return _ModuleName; }
        set { _ModuleName = value; }
    }

    /// <summary>
    /// ModuleId
    /// </summary>
    public int _ModuleId;
    /// <summary>
    /// red_point reads and writes _ModuleId, so setting either one changes the same stored value.
    /// </summary>
    public int red_point
    {
        get { return _ModuleId; }
        set { _ModuleId = value; }
    }

    /// <summary>
    /// ButtonId
    /// </summary>
    public int _ButtonId;
    public int buttonId
    {
        get { return _ButtonId; }
        set { _ButtonId = value; }
    }

    public int _icon;
    public int icon
    {
        get { return _icon; }
        set { _icon = value; }
    }

    /// <summary>
    /// 开放条件说明
    /// </summary>
    public string _openDesc;
    public string openDesc
    {
        get { return _openDesc; }
        set { _openDesc = value; }
    }

    /// <summary>
    /// Returns a new 6-by-2 array. Row 2 is "red_point" with type "int", which maps to the
    /// _ModuleId field through its property.
    /// </summary>
    public string[,] GetOrder()
    {
        return new string[,]
		{
			{"openLevel",			"int"   },
			{"buttonName",          "string"   },
			{"red_point",			"int"      },
			{"buttonId",            "int"      },
			{"icon",                "int"      },
            {"openDesc","string"},
		};
    }
}
