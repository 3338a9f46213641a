/*
 * Holds one stage's configuration as serializable data. It stores ids for the stage, its chapter,
 * its owning main stage, the previous stage and boss, and the next stage and boss. It also stores
 * display texts; map, route, sound and icon resources; reward, cost, count and condition strings;
 * a size percent; and several flags. Every value is a public underscore field, which Unity
 * serializes, paired with a property of the same name minus the underscore that reads or writes it
 * with no checks. GetOrder returns a 40-row name/type table that follows field order, except that
 * isMain takes the eighth row and Mode moves down beside nextStageId.
 */
using UnityEngine;
using System;

[System.Serializable]
public class StageItem : BaseProtocol
{
    public int _StageId;
    public int _ChapterId;
    public string _StageName;
    public string _BossCode;
    public string _StageDesc;
    public string _StageDescTime;
    public string _StageDescSpec;
    /// <summary>
    /// _Mode is a bool flag. GetOrder lists it 37th, after EXT, rather than at this declared
    /// position, which goes to isMain instead.
    /// </summary>
    public bool _Mode;
    public int _BelongMainStageId;
    public string _MapRes;
    public string _DropRule;
    /// <summary>
    /// PreStageId and PreBossId are plain int ids that read 0 on a fresh item. Nothing in this
    /// class checks that they refer to existing stages or bosses.
    /// </summary>
    public int _PreStageId;
    public int _PreBossId;
    public int _StageType;
    public bool _IsRepeat;
    /// <summary>
    /// MonsterWave and NormalConditions are kept as raw strings, and no parsing of their contents
    /// happens in this class.
    /// </summary>
    public string _MonsterWave;
    public string _NormalConditions;
    /// <summary>
    /// The count, cost and reward fields from here through FirstReward are strings, not numbers.
    /// This class never converts them, and each is null until set.
    /// </summary>
    public string _MaxChallengeCount;
    public string _MaxResetCount;
    public string _ResetCostDiamond;
    public string _StarCostPower;
    public string _EndCostPower;
    /// <summary>
    /// SizePercent is the only float field. It defaults to 0 and is stored as given, with no range
    /// check.
    /// </summary>
    public float _SizePercent;
    /// <summary>
    /// Coordinate is held as a single string rather than separate numbers.
    /// </summary>
    public string _Coordinate;
    public string _MoneyReward;
    public string _TeamExpReward;
    public string _HeroExpReward;
    public string _ShowReward;
    public string _FirstReward;
    public string _StageIcon;
    public int _TogDialogueId;
    /// <summary>
    /// RouteData, RecommendFightValue and StageParams are likewise free-form strings, held as
    /// given.
    /// </summary>
    public string _RouteData;
    public string _RecommendFightValue;
    public string _StageParams;
    public string _BackSound;
    public string _EXT;
    /// <summary>
    /// _nextStageId, _isMain and _nextBossID use lower-case names. Their properties keep those
    /// names exactly (nextStageId, isMain, nextBossID), matching the GetOrder rows.
    /// </summary>
    public int _nextStageId;
    public bool _isMain;
    /// <summary>
    /// PositonType is a bool and, like every bool here, is false on a new item.
    /// </summary>
    public bool _PositonType;
    public int _nextBossID;
    
    
    /// <summary>
    /// Leaves all fields at their defaults: int ids 0, the float 0, bools false and every string
    /// null, since no field in this class has an initializer.
    /// </summary>
    public StageItem() { }

    /// <summary>
    /// Builds a new string[40,2] on each call, with the property name at [i,0] and a type tag at
    /// [i,1]. For example, row 7 is isMain/bool and row 36 is Mode/bool. Code walking the rows in
    /// order therefore meets isMain before BelongMainStageId, and meets Mode only after EXT.
    /// </summary>
    public string[,] GetOrder()
    {
        return new string[,] { {"StageId","int"},{"ChapterId","int"},{"StageName","string"},{"BossCode","string"},{"StageDesc","string"},{"StageDescTime","string"},{"StageDescSpec","string"},{"isMain","bool"},{"BelongMainStageId","int"},{"MapRes","string"},{"DropRule","string"},{"PreStageId","int"},{"PreBossId","int"},{"StageType","int"},{"IsRepeat","bool"},{"MonsterWave","string"},{"NormalConditions","string"},{"MaxChallengeCount","string"},{"MaxResetCount","string"},{"ResetCostDiamond","string"},{"StarCostPower","string"},{"EndCostPower","string"},{"SizePercent","float"},{"Coordinate","string"},{"MoneyReward","string"},{"TeamExpReward","string"},{"HeroExpReward","string"},{"ShowReward","string"},{"FirstReward","string"},{"StageIcon","string"},{"TogDialogueId","int"},{"RouteData","string"},{"RecommendFightValue","string"},{"StageParams","string"},{"BackSound","string"},{"EXT","string"},{"Mode","bool"},{"nextStageId","int"},{"PositonType","bool"},{"nextBossID","int"}};
    }

    #region ///properties
    public int StageId
    {
        get
        {
            return _StageId;
        }
        set
        {
            _StageId = value;
        }
    }

    public int ChapterId
    {
        get
        {
            return _ChapterId;
        }
        set
        {
            _ChapterId = value;
        }
    }

    public string StageName
    {
        get
        {
            return _StageName;
        }
        set
        {
            _StageName = value;
        }
    }

    public string BossCode
    {
        get
        {
            return _BossCode;
        }
        set
        {
            _BossCode = value;
        }
    }

    public string StageDesc
    {
        get
        {
            return _StageDesc;
        }
        set
        {
            _StageDesc = value;
        }
    }

    public string StageDescTime
    {
        get
        {
            return _StageDescTime;
        }
        set
        {
            _StageDescTime = value;
        }
    }

    public string StageDescSpec
    {
        get
        {
            return _StageDescSpec;
        }
        set
        {
            _StageDescSpec = value;
        }
    }

    public bool Mode
    {
        get
        {
            return _Mode;
        }
        set
        {
            _Mode = value;
        }
    }

    public int BelongMainStageId
    {
        get
        {
            return _BelongMainStageId;
        }
        set
        {
            _BelongMainStageId = value;
        }
    }

    public string MapRes
    {
        get
        {
            return _MapRes;
        }
        set
        {
            _MapRes = value;
        }
    }

    public string DropRule
    {
        get
        {
            return _DropRule;
        }
        set
        {
            _DropRule = value;
        }
    }

    public int PreStageId
    {
        get
        {
            return _PreStageId;
        }
        set
        {
            _PreStageId = value;
        }
    }

    public int PreBossId
    {
        get
        {
            return _PreBossId;
        }
        set
        {
            _PreBossId = value;
        }
    }

    public int StageType
    {
        get
        {
            return _StageType;
        }
        set
        {
            _StageType = value;
        }
    }

    public bool IsRepeat
    {
        get
        {
            return _IsRepeat;
        }
        set
        {
            _IsRepeat = value;
        }
    }

    public string MonsterWave
    {
        get
        {
            return _MonsterWave;
        }
        set
        {
            _MonsterWave = value;
        }
    }

    public string NormalConditions
    {
        get
        {
            return _NormalConditions;
        }
        set
        {
            _NormalConditions = value;
        }
    }

    /// <summary>
    /// Returns the stored text unchanged, or null if it was never set. No count limit is enforced
    /// by this property.
    /// </summary>
    public string MaxChallengeCount
    {
        get
        {
            return _MaxChallengeCount;
        }
        set
        {
            _MaxChallengeCount = value;
        }
    }

    public string MaxResetCount
    {
        get
        {
            return _MaxResetCount;
        }
        set
        {
            _MaxResetCount = value;
        }
    }

    public string ResetCostDiamond
    {
        get
        {
            return _ResetCostDiamond;
        }
        set
        {
            _ResetCostDiamond = value;
        }
    }

    public string StarCostPower
    {
        get
        {
            return _StarCostPower;
        }
        set
        {
            _StarCostPower = value;
        }
    }

    public string EndCostPower
    {
        get
        {
            return _EndCostPower;
        }
        set
        {
            _EndCostPower = value;
        }
    }

    public float SizePercent
    {
        get
        {
            return _SizePercent;
        }
        set
        {
            _SizePercent = value;
        }
    }

    public string Coordinate
    {
        get
        {
            return _Coordinate;
        }
        set
        {
            _Coordinate = value;
        }
    }

    public string MoneyReward
    {
        get
        {
            return _MoneyReward;
        }
        set
        {
            _MoneyReward = value;
        }
    }

    public string TeamExpReward
    {
        get
        {
            return _TeamExpReward;
        }
        set
        {
            _TeamExpReward = value;
        }
    }

    public string HeroExpReward
    {
        get
        {
            return _HeroExpReward;
        }
        set
        {
            _HeroExpReward = value;
        }
    }

    public string ShowReward
    {
        get
        {
            return _ShowReward;
        }
        set
        {
            _ShowReward = value;
        }
    }

    public string FirstReward
    {
        get
        {
            return _FirstReward;
        }
        set
        {
            _FirstReward = value;
        }
    }

    public string StageIcon
    {
        get
        {
            return _StageIcon;
        }
        set
        {
            _StageIcon = value;
        }
    }

    public int TogDialogueId
    {
        get
        {
            return _TogDialogueId;
        }
        set
        {
            _TogDialogueId = value;
        }
    }

    public string RouteData
    {
        get
        {
            return _RouteData;
        }
        set
        {
            _RouteData = value;
        }
    }

    public string RecommendFightValue
    {
        get
        {
            return _RecommendFightValue;
        }
        set
        {
            _RecommendFightValue = value;
        }
    }

    public string StageParams
    {
        get
        {
            return _StageParams;
        }
        set
        {
            _StageParams = value;
        }
    }

    public string BackSound
    {
        get
        {
            return _BackSound;
        }
        set
        {
            _BackSound = value;
        }
    }

    /// <summary>
    /// EXT, in capitals, wraps _EXT and is the row just before Mode in GetOrder.
    /// </summary>
    public string EXT
    {
        get
        {
            return _EXT;
        }
        set
        {
            _EXT = value;
        }
    }

    public int nextStageId
    {
        get
        {
            return _nextStageId;
        }
        set
        {
            _nextStageId = value;
        }
    }

    /// <summary>
    /// isMain wraps _isMain. Its GetOrder row is the eighth, right after StageDescSpec, even though
    /// the property is declared near the end.
    /// </summary>
    public bool isMain
    {
        get
        {
            return _isMain;
        }
        set
        {
            _isMain = value;
        }
    }

    public bool PositonType
    {
        get
        {
            return _PositonType;
        }
        set
        {
            _PositonType = value;
        }
    }

    /// <summary>
    /// nextBossID is the last GetOrder row, row 39.
    /// </summary>
    public int nextBossID
    {
        get
        {
            return _nextBossID;
        }
        set
        {
            _nextBossID = value;
        }
    }
    #endregion
}
