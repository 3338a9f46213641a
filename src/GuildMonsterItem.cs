/*
 * Holds one guild monster record as five public int fields, each mirrored by a pass-through
 * property, and GetOrder reports the record's columns as name and type-tag pairs.
 */
using UnityEngine;
using System;
[Serializable]
public class GuildMonsterItem: BaseProtocol
{    
    
    public int _BossId;
    
    public int _MonsterId;
    
    /// <summary>
    /// GetOrder tags this column "byte" while the field itself is an int.
    /// </summary>
    public int _MonsterType;
    
    public int _SelfTakeBuffId;
    
    public int _FightValue;
    
    #region implemented abstract members of Config
    
    public GuildMonsterItem ()
    {
      
    }

    
    /// <summary>
    /// Returns a fresh 5-by-2 array on every call, one row per column in the sequence BossId,
    /// MonsterId, MonsterType, SelfTakeBuffId, FightValue; the names match the properties without
    /// the leading underscore.
    /// </summary>
    public string[,] GetOrder ()
    {
        return new string[5, 2] { { "BossId", "int" }, { "MonsterId", "int" }, { "MonsterType", "byte" }, { "SelfTakeBuffId", "int" }, { "FightValue", "int" } };
    }
    
    #endregion
        
    public int BossId {
        get {
            return _BossId;
        }
        set {
            _BossId = value;
        }
    }

    public int MonsterId {
        get {
            return _MonsterId;
        }
        set {
            _MonsterId = value;
        }
    }

    public int MonsterType {
        get {
            return _MonsterType;
        }
        set {
            _MonsterType = value;
        }
    }

    public int SelfTakeBuffId {
        get {
            return _SelfTakeBuffId;
        }
        set {
            _SelfTakeBuffId = value;
        }
    }

    public int FightValue {
        get {
            return _FightValue;
        }
        set {
            _FightValue = value;
        }
    }
}
