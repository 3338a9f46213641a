/*
 * Holds one guild stage record with ids, picture ids, a name, two list-like strings and an int
 * flag, each a public field wrapped by a pass-through property. GetOrder lists the eight columns
 * in declaration order with their type tags.
 */
using UnityEngine;
using System;
[Serializable]
public class GuildStageItem: BaseProtocol
{    
    
    public int _StageId;
    
    public string _StageName;
    
    /// <summary>
    /// GetOrder tags UIPicId and BigPicId "short" while both fields are int, so the tag and the
    /// stored type differ.
    /// </summary>
    public int _UIPicId;
    
    public int _BigPicId;
    
    public int _PreStageId;
    
    public string _StageList;
    
    public string _RewardList;
    
    /// <summary>
    /// IsLast is an int, not a bool, and is tagged "int"; the class does not restrict it to zero or
    /// one.
    /// </summary>
    public int _IsLast;
    
    #region implemented abstract members of Config
    
    public GuildStageItem ()
    {
      
    }

    
    /// <summary>
    /// A new array is built on every call.
    /// </summary>
    public string[,] GetOrder ()
    {
        string[,] Order = new string[8, 2] { { "StageId", "int" }, { "StageName", "string" }, { "UIPicId", "short" }, { "BigPicId", "short" }, { "PreStageId", "int" }, { "StageList", "string" }, { "RewardList", "string" }, { "IsLast", "int" } };             
        return Order;
    }
    
    #endregion
        
    public int StageId {
        get {
            return _StageId;
        }
        set {
            _StageId = value;
        }
    }

    public string StageName {
        get {
            return _StageName;
        }
        set {
            _StageName = value;
        }
    }

    public int UIPicId {
        get {
            return _UIPicId;
        }
        set {
            _UIPicId = value;
        }
    }

    public int BigPicId {
        get {
            return _BigPicId;
        }
        set {
            _BigPicId = value;
        }
    }

    public int PreStageId {
        get {
            return _PreStageId;
        }
        set {
            _PreStageId = value;
        }
    }

    public string StageList {
        get {
            return _StageList;
        }
        set {
            _StageList = value;
        }
    }

    public string RewardList {
        get {
            return _RewardList;
        }
        set {
            _RewardList = value;
        }
    }

    public int IsLast {
        get {
            return _IsLast;
        }
        set {
            _IsLast = value;
        }
    }
}
