/*
 * Groups the Spine playback settings for one skill: its id, its total duration, a list of
 * SpineModelData, a list of SpineEffectData and an extra-parameter string. Both lists start null,
 * and their properties pass the list references through unchanged.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

[System.Serializable]
public class SpineData : BaseProtocol
{
	
	
    public int _SkillId; //技能Id
    public float _TotalLastTime; //技能总持续时间
    public List<SpineModelData> _SpineModelConfig; //baby身上的特效配置
    public List<SpineEffectData> _SpineEffectConfig; //相机上的特效配置
    public string _ExtraParam = string.Empty; //扩展参数
    

    #region ///properties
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
    public float TotalLastTime
    {
        get
        {
            return _TotalLastTime;
        }
        set
        {
            _TotalLastTime = value;
        }
    }
    public List<SpineModelData> SpineModelConfig
    {
        get
        {
            return _SpineModelConfig;
        }
        set
        {
            _SpineModelConfig = value;
        }
    }
    public List<SpineEffectData> SpineEffectConfig
    {
        get
        {
            return _SpineEffectConfig;
        }
        set
        {
            _SpineEffectConfig = value;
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
    /// Returns a new 5-row name/type table in field order. The list rows carry their type tag as
    /// text such as "List&lt;SpineModelData&gt;", and SkillId is tagged "Int32".
    /// </summary>
    public string[,] GetOrder()
    {
        return new string[,] { {"SkillId","Int32"},{"TotalLastTime","float"},{"SpineModelConfig","List<SpineModelData>"},{"SpineEffectConfig","List<SpineEffectData>"},{"ExtraParam","string"}};
    }
}
