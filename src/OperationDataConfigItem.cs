/*
 * Holds one operation record of nineteen values (six ints, three floats and ten strings), each a
 * public field behind a pass-through property. GetOrder reports the columns as name and type-tag
 * pairs in its own sequence, which differs from the field declaration order, and Clone builds a
 * separate object with the same values. A new column has to be added in three places, the field
 * and property, the GetOrder array and Clone, or the copy and the column list silently miss it.
 */
using UnityEngine;
using System;

[Serializable]
public class OperationDataConfigItem: BaseProtocol {
    public int _OPId;
    
    public int _ExcuteCMDId;
    
    /// <summary>
    /// TriggerType, ExcuteTime and Type are int fields that GetOrder tags "byte".
    /// </summary>
    public int _TriggerType;
    
    public int _ExcuteTime;
    
    public int _Type;
    
    public string _TriggerList;
    
    public string _ConditionTriggerId;
    
    public string _Ext;

    public int _PropertyType;

    /// <summary>
    /// GrowPer is a float, while GrowPer1 and GrowPer2 below are strings; the tags in GetOrder
    /// follow the same split.
    /// </summary>
    public float _GrowPer;

    public float _Parameter1;

    public float _Parameter2;

    public string _GrowValue1;

    public string _GrowPer1;

    public string _GrowValue2;

    public string _GrowPer2;

    /// <summary>
    /// LastTime is a string, unlike the int timing fields; no conversion happens here.
    /// </summary>
    public string _LastTime;

    public string _RalateSkillList;

    public string _GrowPropertyGap;

    public OperationDataConfigItem() {

    }

    #region implemented abstract members of BaseProtocol
    
    /// <summary>
    /// Returns a new 19-row array per call. Parameter1 and Parameter2 come right after
    /// ConditionTriggerId, ahead of PropertyType and GrowPer, and Ext, declared eighth among the
    /// fields, is the last row; the array, not the field layout, fixes the sequence.
    /// </summary>
    public string[,] GetOrder ()
    {
        string[,] Order = new string[19,2]{{"OPId","int"},{"ExcuteCMDId","int"},{"TriggerType","byte"},{"ExcuteTime","byte"},{
                "Type","byte"},{"TriggerList","string"},{"ConditionTriggerId","string"}
        , { "Parameter1", "float" }, { "Parameter2", "float" },{"PropertyType","int"},{"GrowPer","float"}
        , { "GrowValue1", "string" }, { "GrowPer1", "string" }
        , { "GrowValue2", "string" }, { "GrowPer2", "string" }, { "LastTime", "string" }, { "RalateSkillList", "string" }
        , { "GrowPropertyGap","string"}, { "Ext", "string" } };

        return Order;
    }
    
    #endregion
    public int OPId {
        get {
            return _OPId;
        }
        set {
            _OPId = value;
        }
    }

    public int ExcuteCMDId {
        get {
            return _ExcuteCMDId;
        }
        set {
            _ExcuteCMDId = value;
        }
    }

    public int TriggerType {
        get {
            return _TriggerType;
        }
        set {
            _TriggerType = value;
        }
    }

    public int ExcuteTime {
        get {
            return _ExcuteTime;
        }
        set {
            _ExcuteTime = value;
        }
    }

    public int Type {
        get {
            return _Type;
        }
        set {
            _Type = value;
        }
    }

    public string TriggerList {
        get {
            return _TriggerList;
        }
        set {
            _TriggerList = value;
        }
    }

    public string ConditionTriggerId {
        get {
            return _ConditionTriggerId;
        }
        set {
            _ConditionTriggerId = value;
        }
    }

    public string Ext {
        get {
            return _Ext;
        }
        set {
            _Ext = value;
        }
    }

    public int PropertyType {
        get {
            return _PropertyType;
        }
        set {
            _PropertyType = value;
        }
    }

    public float GrowPer {
        get {
            return _GrowPer;
        }
        set {
            _GrowPer = value;
        }
    }

    public float Parameter1 {
        get {
            return _Parameter1;
        }
        set {
            _Parameter1 = value;
        }
    }

    public float Parameter2 {
        get {
            return _Parameter2;
        }
        set {
            _Parameter2 = value;
        }
    }

    public string GrowValue1 {
        get {
            return _GrowValue1;
        }
        set {
            _GrowValue1 = value;
        }
    }

    public string GrowPer1 {
        get {
            return _GrowPer1;
        }
        set {
            _GrowPer1 = value;
        }
    }

    public string GrowValue2 {
        get {
            return _GrowValue2;
        }
        set {
            _GrowValue2 = value;
        }
    }

    public string GrowPer2 {
        get {
            return _GrowPer2;
        }
        set {
            _GrowPer2 = value;
        }
    }
    public string LastTime {
        get {
            return _LastTime;
        }
        set {
            _LastTime = value;
        }
    }

    public string RalateSkillList {
        get {
            return _RalateSkillList;
        }
        set {
            _RalateSkillList = value;
        }
    }
    
    public string GrowPropertyGap {
        get {
            return _GrowPropertyGap;
        }
        set {
            _GrowPropertyGap = value;
        }
    }
    /// <summary>
    /// Copies all nineteen values through the property setters into an object made by the
    /// parameterless constructor. The copy is shallow: strings are shared by reference, which is
    /// harmless since .NET strings are immutable, and numeric fields are copied outright, so a
    /// later change to either object does not show in the other. Any state outside these nineteen
    /// properties is not set here and keeps the constructor's defaults.
    /// </summary>
    public OperationDataConfigItem Clone () {
        return new OperationDataConfigItem () {
            OPId = OPId,
            ExcuteCMDId = ExcuteCMDId,
            TriggerType = TriggerType,
            ExcuteTime = ExcuteTime,
            Type = Type,
            TriggerList = TriggerList,
            ConditionTriggerId = ConditionTriggerId,
            PropertyType = PropertyType,
            GrowPer = GrowPer,
            Parameter1 = Parameter1,
            Parameter2 = Parameter2,
            GrowPer1 = GrowPer1,
            GrowPer2 = GrowPer2,
            GrowValue1 = GrowValue1,
            GrowValue2 = GrowValue2,
            LastTime = LastTime,
            RalateSkillList = RalateSkillList,
            GrowPropertyGap = GrowPropertyGap,
			Ext = Ext
        };
    }
}
