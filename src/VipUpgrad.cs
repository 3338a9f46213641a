/*
 * Holds everything tied to one VIP level: the experience needed to upgrade, a content string and
 * gift string, and many per-feature counts and limits. These include purchases, resets, challenge
 * and sweep counts, arena and explore limits, a quick-explore value and a mission-count string.
 * Every value is a public underscored field behind a lower-case property that only reads or writes
 * it. GetOrder returns the matching name/type rows in the same order the fields are declared.
 */
using System;

[System.Serializable]
public class VipUpgrad : BaseProtocol
{
    public VipUpgrad()
    {

    }

    /// <summary>
    /// vipLv and upgradeExp are ints with no range check here, so zero or negative values are
    /// stored as given.
    /// </summary>
    public int _vipLv;
    public int vipLv
    {
        get { return _vipLv; }
        set { _vipLv = value; }
    }

    public int _upgradeExp;
    public int upgradeExp
    {
        get { return _upgradeExp; }
        set { _upgradeExp = value; }
    }

    /// <summary>
    /// powerContent and gift are raw strings that this class stores without parsing.
    /// </summary>
    public string _powerContent;
    public string powerContent
    {
        get { return _powerContent; }
        set { _powerContent = value; }
    }

    public string _gift;
    public string gift
    {
        get { return _gift; }
        set { _gift = value; }
    }

    /// <summary>
    /// From goldFingerCount through stageSweep every field is an int count or limit. Each has a row
    /// typed "int".
    /// </summary>
    public int _goldFingerCount;
    public int goldFingerCount
    {
        get { return _goldFingerCount; }
        set { _goldFingerCount = value; }
    }

    public int _buyPower;
    public int buyPower
    {
        get { return _buyPower; }
        set { _buyPower = value; }
    }

    public int _skillPoint;
    public int skillPoint
    {
        get { return _skillPoint; }
        set { _skillPoint = value; }
    }

    public int _friendsReceivePhysical;
    public int friendsReceivePhysical
    {
        get { return _friendsReceivePhysical; }
        set { _friendsReceivePhysical = value; }
    }

    public int _aroundPerResetCount;
    public int aroundPerResetCount
    {
        get { return _aroundPerResetCount; }
        set { _aroundPerResetCount = value; }
    }

    public int _skyBuyCount;
    public int skyBuyCount
    {
        get { return _skyBuyCount; }
        set { _skyBuyCount = value; }
    }

    public int _wildBossChallengeCount;
    public int wildBossChallengeCount
    {
        get { return _wildBossChallengeCount; }
        set { _wildBossChallengeCount = value; }
    }

    public int _delegateRefreshTimes;
    public int delegateRefreshTimes
    {
        get { return _delegateRefreshTimes; }
        set { _delegateRefreshTimes = value; }
    }

    public int _specialModeResetTimes;
    public int specialModeResetTimes
    {
        get { return _specialModeResetTimes; }
        set { _specialModeResetTimes = value; }
    }

    public int _towerChallengeNumber;
    public int towerChallengeNumber
    {
        get { return _towerChallengeNumber; }
        set { _towerChallengeNumber = value; }
    }

    public int _starStreet;
    public int starStreet
    {
        get { return _starStreet; }
        set { _starStreet = value; }
    }

    public int _card;
    public int card
    {
        get { return _card; }
        set { _card = value; }
    }

    public int _entrustCustody;
    public int entrustCustody
    {
        get { return _entrustCustody; }
        set { _entrustCustody = value; }
    }

    public int _search;
    public int search
    {
        get { return _search; }
        set { _search = value; }
    }

    public int _stageSweep;
    public int stageSweep
    {
        get { return _stageSweep; }
        set { _stageSweep = value; }
    }

    /// <summary>
    /// enhanceHit and forgeHit are strings, not ints, so their GetOrder rows say "string" even
    /// though they sit among the numeric fields.
    /// </summary>
    public string _enhanceHit;
    public string enhanceHit
    {
        get { return _enhanceHit; }
        set { _enhanceHit = value; }
    }

    public string _forgeHit;
    public string forgeHit
    {
        get { return _forgeHit; }
        set { _forgeHit = value; }
    }

    public int _arenaCount;
    public int arenaCount
    {
        get { return _arenaCount; }
        set { _arenaCount = value; }
    }

    public int _arenaBuyCount;
    public int arenaBuyCount
    {
        get { return _arenaBuyCount; }
        set { _arenaBuyCount = value; }
    }

    public int _skipBattle;
    public int skipBattle
    {
        get { return _skipBattle; }
        set { _skipBattle = value; }
    }

    public int _exploreLimit;
    public int exploreLimit
    {
        get { return _exploreLimit; }
        set { _exploreLimit = value; }
    }

    public int _exploreBuyLimit;
    public int exploreBuyLimit
    {
        get { return _exploreBuyLimit; }
        set { _exploreBuyLimit = value; }
    }

    /// <summary>
    /// canQuickExplore is an int, not a bool, and its row is typed "int".
    /// </summary>
    public int _canQuickExplore;
    public int canQuickExplore
    {
        get { return _canQuickExplore; }
        set { _canQuickExplore = value; }
    }

    /// <summary>
    /// missionMaxCounts is a single string. Any per-mission split inside it is not done here.
    /// </summary>
    public string _missionMaxCounts;
    public string missionMaxCounts
    {
        get { return _missionMaxCounts; }
        set { _missionMaxCounts = value; }
    }


    /// <summary>
    /// Builds a new 28-by-2 array on every call. The trailing comma and blank line before the
    /// closing brace add no row. Counting from 0, row 19 is "enhanceHit" with type "string".
    /// </summary>
    public string[,] GetOrder()
    {
        return new string[,]
		{
			{"vipLv",				"int"   },
			{"upgradeExp",			"int"   },
			{"powerContent",			"string"    },
			{"gift",				"string"    },
			{"goldFingerCount",				"int"   },
			{"buyPower",				"int"   },
			{"skillPoint",                  "int"   },
			{"friendsReceivePhysical",      "int"   },
			{"aroundPerResetCount",			"int"   },
			{"skyBuyCount",                 "int"   },
			{"wildBossChallengeCount",      "int"   },
			{"delegateRefreshTimes",        "int"   },
			{"specialModeResetTimes",			"int"   },
			{"towerChallengeNumber",                "int"   },
			{"starStreet",                          "int"   },
			{"card",                                "int"   },
			{"entrustCustody",                          "int"   },
			{"search",                          "int"   },
			{"stageSweep",                          "int"   },
			{"enhanceHit",                          "string"   },
			{"forgeHit",                          "string"   },
			{"arenaCount",                          "int"   },
			{"arenaBuyCount",                          "int"   },
			{"skipBattle",                          "int"   },
			{"exploreLimit",                          "int"   },
			{"exploreBuyLimit",                          "int"   },
			{"canQuickExplore",                          "int"   },
			{"missionMaxCounts",                          "string"   },

		};
    }
}
