/*
 * Describes one step of a skill as serializable data: its step number, duration, action delay,
 * frame-time factor, slow-down end time, acceleration, a list of effect configs and an extension
 * string. Each public underscore field is exposed through a same-named property that reads or
 * writes it directly.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

[System.Serializable]
public class SkillStepItem : BaseProtocol
{
	
	
    public int _SkillStep; //技能Step
    public float _LastTime; //持续时间
    /// <summary>
    /// Has no initializer, so EffectList is null on a fresh item until a list is assigned. The
    /// property hands out the list reference itself, so edits made through it change this item's
    /// list.
    /// </summary>
    public List<EffectEditorConfigItem> _EffectList;
    public float _ActionDelayTime; //动作延时
    public float _PlayFrameFactor; //动作每帧时间系数
    public float _SlowEndTime; //速度慢放结束时间（相对于本Step开始时间）
    public float _SpeedAccelerate; //速度加速度

    public string _ExtParams = string.Empty; //扩展字段
    

    #region ///properties
    public int SkillStep
    {
        get
        {
            return _SkillStep;
        }
        set
        {
            _SkillStep = value;
        }
    }
    public float LastTime
    {
        get
        {
            return _LastTime;
        }
        set
        {
            _LastTime = value;
        }
    }
    public List<EffectEditorConfigItem> EffectList
    {
        get
        {
            return _EffectList;
        }
        set
        {
            _EffectList = value;
        }
    }
    public float ActionDelayTime
    {
        get
        {
            return _ActionDelayTime;
        }
        set
        {
            _ActionDelayTime = value;
        }
    }
    public float PlayFrameFactor
    {
        get
        {
            return _PlayFrameFactor;
        }
        set
        {
            _PlayFrameFactor = value;
        }
    }
    public float SlowEndTime
    {
        get
        {
            return _SlowEndTime;
        }
        set
        {
            _SlowEndTime = value;
        }
    }
    public float SpeedAccelerate
    {
        get
        {
            return _SpeedAccelerate;
        }
        set
        {
            _SpeedAccelerate = value;
        }
    }
    public string ExtParams
    {
        get
        {
            return _ExtParams;
        }
        set
        {
            _ExtParams = value;
        }
    }
    #endregion

    /// <summary>
    /// Returns a new 8-row name/type table. EffectList sits seventh, after SpeedAccelerate,
    /// although its field is declared third. Its type tag is the text
    /// "List&lt;EffectEditorConfigItem&gt;".
    /// </summary>
    public string[,] GetOrder()
    {
        return new string[,] { {"SkillStep","Int32"},{"LastTime","float"},{"ActionDelayTime","float"},{"PlayFrameFactor","float"},{"SlowEndTime","float"},{"SpeedAccelerate","float"},{"EffectList","List<EffectEditorConfigItem>"},{"ExtParams","string"}};
    }
}
