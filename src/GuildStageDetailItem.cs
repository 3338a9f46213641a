/*
 * Holds one guild stage floor record: two int ids, a bool, an int and nine strings, all public
 * fields with pass-through properties. GetOrder reports these thirteen columns as name and
 * type-tag pairs. The monster, position and UI layout values stay raw strings here; nothing in
 * this class parses or validates them, so callers receive the text exactly as stored.
 */
using UnityEngine;
using System;
[Serializable]
public class GuildStageDetailItem: BaseProtocol
{    
    
    public int _FloorId;
    
    public int _BossId;
    
    /// <summary>
    /// Kept as an unparsed string; the setter accepts null or empty text without complaint.
    /// </summary>
    public string _MonsterList;
    
    public string _Positions;
    
    public bool _IsLastFloor;
    
    public int _ReliveTime;
    
    /// <summary>
    /// The five UI and arrow columns are all strings tagged "string", so any numeric layout values
    /// they hold are not converted by this class.
    /// </summary>
    public string _UIPosition;
    
    public string _UIScale;
    
    public string _ArrowPosition;
    
    public string _ArrowScale;
    
    public string _ArrowRotation;
    
    public string _FloorName;
    
    public string _ToBuff;
    
    #region implemented abstract members of Config
    
    public GuildStageDetailItem ()
    {
      
    }

    
    /// <summary>
    /// Builds a new 13-row array on each call, so a caller may modify the result without affecting
    /// other callers; the row sequence matches the field declaration order, FloorId first and
    /// ToBuff last.
    /// </summary>
    public string[,] GetOrder ()
    {
        string[,] Order = new string[13, 2] { { "FloorId", "int" }, { "BossId", "int" }, { "MonsterList", "string" }, { "Positions", "string" }, { "IsLastFloor", "bool" }, { "ReliveTime", "int" }, { "UIPosition", "string" }, { "UIScale", "string" }, { "ArrowPosition", "string" }, { "ArrowScale", "string" }, { "ArrowRotation", "string" }, { "FloorName", "string" }, { "ToBuff", "string" } };             
        return Order;
    }
    
    #endregion
        
    public int FloorId {
        get {
            return _FloorId;
        }
        set {
            _FloorId = value;
        }
    }

    public int BossId {
        get {
            return _BossId;
        }
        set {
            _BossId = value;
        }
    }

    public string MonsterList {
        get {
            return _MonsterList;
        }
        set {
            _MonsterList = value;
        }
    }

    public string Positions {
        get {
            return _Positions;
        }
        set {
            _Positions = value;
        }
    }

    public bool IsLastFloor {
        get {
            return _IsLastFloor;
        }
        set {
            _IsLastFloor = value;
        }
    }

    public int ReliveTime {
        get {
            return _ReliveTime;
        }
        set {
            _ReliveTime = value;
        }
    }

    public string UIPosition {
        get {
            return _UIPosition;
        }
        set {
            _UIPosition = value;
        }
    }

    public string UIScale {
        get {
            return _UIScale;
        }
        set {
            _UIScale = value;
        }
    }

    public string ArrowPosition {
        get {
            return _ArrowPosition;
        }
        set {
            _ArrowPosition = value;
        }
    }

    public string ArrowScale {
        get {
            return _ArrowScale;
        }
        set {
            _ArrowScale = value;
        }
    }

    public string ArrowRotation {
        get {
            return _ArrowRotation;
        }
        set {
            _ArrowRotation = value;
        }
    }

    public string FloorName {
        get {
            return _FloorName;
        }
        set {
            _FloorName = value;
        }
    }
    
    public string ToBuff {
        get {
            return _ToBuff;
        }
        set {
            _ToBuff = value;
        }
    }
    
}
