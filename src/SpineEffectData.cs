/*
 * Describes one Spine effect instance as serializable data: resource name, show time, duration,
 * playback speed, position, four scale values, rotation and an extra-parameter string. Each
 * underscore field is wrapped by a same-named property with no checks. It also carries
 * SpineEffect, a UnityEngine.Object reference that has no property and no row in GetOrder.
 */
using UnityEngine;
using System;

[System.Serializable]
public class SpineEffectData : BaseProtocol
{
    public string _EffectResName;
    public float _ShowTime;
    public float _LastTime;
    public float _X;
    public float _Y;
    public float _Z;
    public float _ScaleX;
    public float _ScaleY;
    public float _ScaleZ;
    /// <summary>
    /// ScaleW is a fourth scale component that SpineModelData does not have; apart from it and the
    /// object reference, the two classes hold the same fields.
    /// </summary>
    public float _ScaleW;
    public float _RotationX;
    public float _RotationY;
    public float _RotationZ;
    /// <summary>
    /// Public, and as a UnityEngine.Object reference on a Serializable class it can be assigned in
    /// the Unity inspector. It stays outside the GetOrder table.
    /// </summary>
    public UnityEngine.Object SpineEffect;

    /// <summary>
    /// Defaults to 1, so an item that never sets PlaySpeedFactor reads 1, not 0.
    /// </summary>
    public float _PlaySpeedFactor = 1;
    /// <summary>
    /// Starts as "" rather than null.
    /// </summary>
    public string _ExtraParam = string.Empty;
    
    
    #region ///properties
    public string EffectResName
    {
        get
        {
            return _EffectResName;
        }
        set
        {
            _EffectResName = value;
        }
    }
    public float ShowTime
    {
        get
        {
            return _ShowTime;
        }
        set
        {
            _ShowTime = value;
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
    public float PlaySpeedFactor
    {
        get
        {
            return _PlaySpeedFactor;
        }
        set
        {
            _PlaySpeedFactor = value;
        }
    }
    public float X
    {
        get
        {
            return _X;
        }
        set
        {
            _X = value;
        }
    }
    public float Y
    {
        get
        {
            return _Y;
        }
        set
        {
            _Y = value;
        }
    }
    public float Z
    {
        get
        {
            return _Z;
        }
        set
        {
            _Z = value;
        }
    }
    public float ScaleX
    {
        get
        {
            return _ScaleX;
        }
        set
        {
            _ScaleX = value;
        }
    }
    public float ScaleY
    {
        get
        {
            return _ScaleY;
        }
        set
        {
            _ScaleY = value;
        }
    }
    public float ScaleZ
    {
        get
        {
            return _ScaleZ;
        }
        set
        {
            _ScaleZ = value;
        }
    }
    public float ScaleW
    {
        get
        {
            return _ScaleW;
        }
        set
        {
            _ScaleW = value;
        }
    }
    public float RotationX
    {
        get
        {
            return _RotationX;
        }
        set
        {
            _RotationX = value;
        }
    }
    public float RotationY
    {
        get
        {
            return _RotationY;
        }
        set
        {
            _RotationY = value;
        }
    }
    public float RotationZ
    {
        get
        {
            return _RotationZ;
        }
        set
        {
            _RotationZ = value;
        }
    }
    public string ExtraParam
    {
        get
        {
            return _ExtraParam;
        }
        set
        {
            _ExtraParam = value;
        }
    }
    #endregion

    /// <summary>
    /// Returns a new 15-row name/type table. PlaySpeedFactor is listed fourth, right after
    /// LastTime, although its field is declared after the rotation fields.
    /// </summary>
    public string[,] GetOrder()
    {
        return new string[,] { {"EffectResName","string"},{"ShowTime","float"},{"LastTime","float"},{"PlaySpeedFactor","float"},{"X","float"},{"Y","float"},{"Z","float"},{"ScaleX","float"},{"ScaleY","float"},{"ScaleZ","float"},{"ScaleW","float"},{"RotationX","float"},{"RotationY","float"},{"RotationZ","float"},{"ExtraParam","string"}};
    }
}
