/*
 * Holds the editor settings for one skill as public underscored fields, each with a same-named
 * property that only reads or writes it. The settings are a model name, a skill id, an action step
 * count and action name, per-step, bullet and shake config lists, and a spare string. GetOrder
 * describes them as ordered rows of name and type.
 */
using System;
using System.Collections.Generic;

[System.Serializable]
public class SkillEditorProtocol : BaseProtocol
{
    public string _Modelname;
    public int _SkillId;
    /// <summary>
    /// A new instance starts with 3 action steps, the action name "skill" and an empty ExtParams.
    /// The other scalar fields keep their language defaults.
    /// </summary>
    public int _ActionStepNum = 3;
    public string _ActionName = "skill";
    /// <summary>
    /// The three config lists and AnimationData have no initializer, so they are null until
    /// something assigns them.
    /// </summary>
    public List<SkillStepItem> _ConfigList;
    public List<BulletEditorConfigItem> _BulletConfig;
    public List<ShakeEditorConfigItem> _ShakeConfig;

    /// <summary>
    /// 特殊需求用参数，预留
    /// </summary>
    public string _ExtParams = string.Empty;

    public string Modelname {
        get { return _Modelname; }
        set { _Modelname = value; }
    }

    public Int32 SkillId {
        get { return _SkillId; }
        set { _SkillId = value; }
    }

    public Int32 ActionStepNum {
        get { return _ActionStepNum; }
        set { _ActionStepNum = value; }
    }

    public string ActionName {
        get { return _ActionName; }
        set { _ActionName = value; }
    }

    public List<SkillStepItem> ConfigList {
        get { return _ConfigList; }
        set { _ConfigList = value; }
    }

    public List<BulletEditorConfigItem> BulletConfig {
        get { return _BulletConfig; }
        set { _BulletConfig = value; }
    }

    public List<ShakeEditorConfigItem> ShakeConfig {
        get { return _ShakeConfig; }
        set { _ShakeConfig = value; }
    }

    public string ExtParams
    {
        get { return _ExtParams; }
        set { _ExtParams = value; }
    }
    
    public List<AnimationData> AnimationData;
    
    /// <summary>
    /// Builds a new 8-by-2 array on every call, so a caller may change it without affecting later
    /// calls. Column 0 holds a property name and column 1 a type name as text, so GetOrder()[1,0]
    /// is "SkillId" and GetOrder()[1,1] is "Int32".
    /// </summary>
    public string[,] GetOrder()
    {
        return new string[,]
		{
			{"Modelname",	    "string"    },
			{"SkillId",		    "Int32"     },
            {"ActionStepNum",   "Int32"     },
            {"ActionName",      "string"    },
            {"ConfigList",      "List<SkillStepItem>"   },
            {"BulletConfig",    "List<BulletEditorConfigItem>"    },
            {"ShakeConfig",     "List<ShakeEditorConfigItem>"   },
            { "ExtParams",      "string"    }
		};
    }
}
