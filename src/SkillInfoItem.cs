/*
 * Carries one skill's configuration as serializable data: identity and text, action data and
 * executor ids, priority, type, icon, trigger settings, cooldowns, target selector ids and several
 * behaviour flags. Each setting is a public underscore field, which Unity serializes. It is
 * wrapped by a property of the same name without the underscore that reads or writes it unchanged.
 * The properties are declared in a different order from the fields. GetOrder returns a 25-row
 * name/type table that follows field declaration order.
 */
using UnityEngine;
using System;

[System.Serializable]
public class SkillInfoItem : BaseProtocol
{
    public int _SkillId;
    public string _SkillName;
    public string _SkillDesc;
    /// <summary>
    /// SkillTipsDesc and SkillIntro start as string.Empty, so a fresh item returns "" for them. The
    /// other string fields, such as SkillName, TriggerConfig and Ext, stay null until set.
    /// </summary>
    public string _SkillTipsDesc=string.Empty;
    public string _SkillIntro = string.Empty;
    public int _ActionDataId;
    public int _ActiveQuality;
    public int _SkillPriority;
    public int _SkillType;
    public int _ExcuteId;
    public int _SkillIcon;
    public bool _IsHelpful;
    public int _CheckTiming;
    public int _TriggerType;
    public string _TriggerConfig;
    public int _TriggerCount;
    /// <summary>
    /// InitCD and SkillCD are floats, and nothing in this class clamps them, so a zero or negative
    /// value passes through the properties as given.
    /// </summary>
    public float _InitCD;
    public float _SkillCD;
    public int _SkillTargetSelector;
    public bool _Directivity;
    public int _CmdTargetSelector;
    public bool _FindTargetWhenExcuteCmd;
    public bool _BreakSkillNoTarget;
    public bool _IsBaTi;
    public string _Ext;
    
    
    /// <summary>
    /// Explicit parameterless constructor that leaves every field at its initializer or default: 0,
    /// false, null, or "" for the two initialized strings.
    /// </summary>
    public SkillInfoItem() { }

	/// <summary>
	/// Builds a new string[25,2] on each call, with one row per property: the name is at [i,0] and
	/// the type tag at [i,1]. For example, row 0 is SkillId/int and row 24 is Ext/string.
	/// </summary>
	public string[,] GetOrder() 
	{
		return new string[,] { {"SkillId","int"},{"SkillName","string"},{"SkillDesc","string"},{"SkillTipsDesc","string"},{"SkillIntro","string"},{"ActionDataId","int"},{"ActiveQuality","int"},{"SkillPriority","int"},{"SkillType","byte"},{"ExcuteId","int"},{"SkillIcon","int"},{"IsHelpful","bool"},{"CheckTiming","int"},{"TriggerType","int"},{"TriggerConfig","string"},{"TriggerCount","int"},{"InitCD","int"},{"SkillCD","float"},{"SkillTargetSelector","int"},{"Directivity","bool"},{"CmdTargetSelector","int"},{"FindTargetWhenExcuteCmd","bool"},{"BreakSkillNoTarget","bool"},{"IsBaTi","bool"},{"Ext","string"}};
	}

	#region ///properties
	public int ActionDataId
	{
	    get
	    {
	        return _ActionDataId;
	    }
	    set
	    {
	        _ActionDataId = value;
	    }
	}

	public int ActiveQuality
	{
	    get
	    {
	        return _ActiveQuality;
	    }
	    set
	    {
	        _ActiveQuality = value;
	    }
	}

	/// <summary>
	/// IsHelpful, like every other bool flag here (Directivity, IsBaTi and the rest), is false on a
	/// new item until set.
	/// </summary>
	public bool IsHelpful
	{
	    get
	    {
	        return _IsHelpful;
	    }
	    set
	    {
	        _IsHelpful = value;
	    }
	}

	public float InitCD
	{
	    get
	    {
	        return _InitCD;
	    }
	    set
	    {
	        _InitCD = value;
	    }
	}

	public string Ext
	{
	    get
	    {
	        return _Ext;
	    }
	    set
	    {
	        _Ext = value;
	    }
	}

	public bool IsBaTi
	{
	    get
	    {
	        return _IsBaTi;
	    }
	    set
	    {
	        _IsBaTi = value;
	    }
	}

	public int CheckTiming
	{
	    get
	    {
	        return _CheckTiming;
	    }
	    set
	    {
	        _CheckTiming = value;
	    }
	}

	public bool BreakSkillNoTarget
	{
	    get
	    {
	        return _BreakSkillNoTarget;
	    }
	    set
	    {
	        _BreakSkillNoTarget = value;
	    }
	}

	public int CmdTargetSelector
	{
	    get
	    {
	        return _CmdTargetSelector;
	    }
	    set
	    {
	        _CmdTargetSelector = value;
	    }
	}

	public bool FindTargetWhenExcuteCmd
	{
	    get
	    {
	        return _FindTargetWhenExcuteCmd;
	    }
	    set
	    {
	        _FindTargetWhenExcuteCmd = value;
	    }
	}

	public bool Directivity
    {
        get
        {
            return _Directivity;
        }
        set
        {
            _Directivity = value;
        }
    }

	public int SkillPriority
	{
	    get
	    {
	        return _SkillPriority;
	    }
	    set
	    {
	        _SkillPriority = value;
	    }
	}

	public string TriggerConfig
    {
        get
        {
            return _TriggerConfig;
        }
        set
        {
            _TriggerConfig = value;
        }
    }

	public int SkillId
	{
	    get
	    {
	        return _SkillId;
	    }
	    set
	    {
	        _SkillId = value;
	    }
	}

	public string SkillName
	{
	    get
	    {
	        return _SkillName;
	    }
	    set
	    {
	        _SkillName = value;
	    }
	}

	public string SkillDesc
	{
	    get
	    {
	        return _SkillDesc;
	    }
		set
		{
			_SkillDesc = value;
		}
	}
    public string SkillTipsDesc
    {
        get
        {
            return _SkillTipsDesc;
        }
        set
        {
            _SkillTipsDesc = value;
        }
    }
    public string SkillIntro
    {
        get
        {
            return _SkillIntro;
        }
        set
        {
            _SkillIntro = value;
        }
    }

	public int SkillType
	{
	    get
	    {
	        return _SkillType;
	    }
	    set
	    {
	        _SkillType = value;
	    }
	}

	public int ExcuteId
	{
	    get
	    {
	        return _ExcuteId;
	    }
	    set
	    {
	        _ExcuteId = value;
	    }
	}

	public int SkillIcon
	{
	    get
	    {
	        return _SkillIcon;
	    }
	    set
	    {
	        _SkillIcon = value;
	    }
	}

	public int TriggerType
	{
	    get
	    {
	        return _TriggerType;
	    }
	    set
	    {
	        _TriggerType = value;
	    }
	}

	public int TriggerCount
	{
	    get
	    {
	        return _TriggerCount;
	    }
	    set
	    {
	        _TriggerCount = value;
	    }
	}

	public float SkillCD
	{
	    get
	    {
	        return _SkillCD;
	    }
	    set
	    {
	        _SkillCD = value;
	    }
	}

	public int SkillTargetSelector
	{
	    get
	    {
	        return _SkillTargetSelector;
	    }
	    set
	    {
	        _SkillTargetSelector = value;
	    }
	}
	#endregion
}
