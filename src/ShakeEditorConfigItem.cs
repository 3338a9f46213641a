/*
 * Holds one shake setting for a skill as plain serializable data: the start time, the skill step
 * it belongs to, per-axis position and rotation offsets, speed, decay and a cap on shake count.
 * Each value lives in a public underscore field, which Unity serializes. A same-named property
 * without the underscore reads and writes that field with no checks. GetOrder builds a fresh
 * 12-row table of property name and type tag pairs. In that table MaxShakeNum comes third,
 * although its field is declared after DecayPercent.
 */
using UnityEngine;
using System;

[System.Serializable]
public class ShakeEditorConfigItem : BaseProtocol
{
    
    public float _StartShakeTime; //抖动开始时间(相对技能开始时间)

    public int _ActionStep; //技能Step
    public float _XShakeOffset; //X轴方向抖动偏移量
    public float _YShakeOffset; //Y轴方向抖动偏移量
    public float _ZShakeOffset; //Z轴方向抖动偏移量

    public float _XRotationOffset; //X轴转动偏移量
    public float _YRotationOffset; //Y轴转动偏移量
    public float _ZRotationOffset; //Z轴转动偏移量

    public float _ShakeSpeed; //抖动速度
    public float _DecayPercent; //衰减系数
    /// <summary>
    /// A new item starts at 2 rather than 0, so a record that never sets MaxShakeNum still reads 2
    /// through the property.
    /// </summary>
    public int _MaxShakeNum = 2; //最大扰动次数

    /// <summary>
    /// Starts as string.Empty, so ExtParams on a fresh item returns "" rather than null.
    /// </summary>
    public string _ExtParams = string.Empty; //扩展字段
    
    #region ///properties
    public float StartShakeTime
    {
        get
        {
            return _StartShakeTime;
        }
        set
        {
            _StartShakeTime = value;
        }
    }
    public int ActionStep
    {
        get
        {
            return _ActionStep;
        }
        set
        {
            _ActionStep = value;
        }
    }
    public int MaxShakeNum
    {
        get
        {
            return _MaxShakeNum;
        }
        set
        {
            _MaxShakeNum = value;
        }
    }
    public float XShakeOffset
    {
        get
        {
            return _XShakeOffset;
        }
        set
        {
            _XShakeOffset = value;
        }
    }
    public float YShakeOffset
    {
        get
        {
            return _YShakeOffset;
        }
        set
        {
            _YShakeOffset = value;
        }
    }
    public float ZShakeOffset
    {
        get
        {
            return _ZShakeOffset;
        }
        set
        {
            _ZShakeOffset = value;
        }
    }
    public float XRotationOffset
    {
        get
        {
            return _XRotationOffset;
        }
        set
        {
            _XRotationOffset = value;
        }
    }
    public float YRotationOffset
    {
        get
        {
            return _YRotationOffset;
        }
        set
        {
            _YRotationOffset = value;
        }
    }
    public float ZRotationOffset
    {
        get
        {
            return _ZRotationOffset;
        }
        set
        {
            _ZRotationOffset = value;
        }
    }
    public float ShakeSpeed
    {
        get
        {
            return _ShakeSpeed;
        }
        set
        {
            _ShakeSpeed = value;
        }
    }
    public float DecayPercent
    {
        get
        {
            return _DecayPercent;
        }
        set
        {
            _DecayPercent = value;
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
    /// Returns a new string[12,2] on each call, so callers get their own copy and changing it does
    /// not affect later calls. Row i holds a property name at [i,0] and its type tag at [i,1]; for
    /// example, [2,0] is "MaxShakeNum" and [2,1] is "int".
    /// </summary>
    public string[,] GetOrder()
    {
        return new string[,] { {"StartShakeTime","float"},{"ActionStep","int"},{"MaxShakeNum","int"},{"XShakeOffset","float"},{"YShakeOffset","float"},{"ZShakeOffset","float"},{"XRotationOffset","float"},{"YRotationOffset","float"},{"ZRotationOffset","float"},{"ShakeSpeed","float"},{"DecayPercent","float"},{"ExtParams","string"}};
    }
}
