/*
 * Holds one world boss entry: a boss id and week, name and sprite strings, four int skill values
 * and four string skill ids, a description, and a close-up image id. Each value is a public
 * underscored field behind a plain property. GetOrder lists all fourteen as name/type rows in
 * declaration order.
 */
using System;

[System.Serializable]
public class WorldBossSkills : BaseProtocol
{
    public WorldBossSkills()
    {

    }

    public int _bossId;
    public int bossId
    {
        get { return _bossId; }
        set { _bossId = value; }
    }

    /// <summary>
    /// week is a plain int with no range check in this class.
    /// </summary>
    public int _week;
    public int week
    {
        get { return _week; }
        set { _week = value; }
    }

    public string _boss;
    public string boss
    {
        get { return _boss; }
        set { _boss = value; }
    }

    public string _bossSprite;
    public string bossSprite
    {
        get { return _bossSprite; }
        set { _bossSprite = value; }
    }

    /// <summary>
    /// skill1 to skill4 are ints, while the parallel skillID1 to skillID4 further down are strings.
    /// The two sets of four are separate fields, and the class does not link them.
    /// </summary>
    public int _skill1;
    public int skill1
    {
        get { return _skill1; }
        set { _skill1 = value; }
    }


    public int _skill2;
    public int skill2
    {
        get { return _skill2; }
        set { _skill2 = value; }
    }

    public int _skill3;
    public int skill3
    {
        get { return _skill3; }
        set { _skill3 = value; }
    }

    public int _skill4;
    public int skill4
    {
        get { return _skill4; }
        set { _skill4 = value; }
    }

    /// <summary>
    /// Each skillID is kept as a string, so its value is stored exactly as given.
    /// </summary>
    public string _skillID1;
    public string skillID1
    {
        get { return _skillID1; }
        set { _skillID1 = value; }
    }
    public string _skillID2;
    public string skillID2
    {
        get { return _skillID2; }
        set { _skillID2 = value; }
    }

    public string _skillID3;
    public string skillID3
    {
        get { return _skillID3; }
        set { _skillID3 = value; }
    }

    public string _skillID4;
    public string skillID4
    {
        get { return _skillID4; }
        set { _skillID4 = value; }
    }

    public string _bossDescribe;
    public string bossDescribe
    {
        get { return _bossDescribe; }
        set { _bossDescribe = value; }
    }
    
    /// <summary>
    /// boss特写图片
    /// </summary>
    public string _bossAvatarId;
    public string bossAvatarId
    {
        get { return _bossAvatarId; }
        set { _bossAvatarId = value; }
    }
    
    /// <summary>
    /// Returns a new 14-by-2 array. For example, GetOrder()[8,0] is "skillID1" with type "string",
    /// and row 4 is "skill1" with type "int".
    /// </summary>
    public string[,] GetOrder()
    {
        return new string[,]
		{
			{"bossId",				"int"   },
			{"week",				"int"   },
			{"boss",			"string"   },
			{"bossSprite",			"string"   },
			{"skill1",			"int"   },
			{"skill2",			"int"   },
			{"skill3",			"int"   },
			{"skill4",			"int"   },
			{"skillID1",			"string"   },
			{"skillID2",			"string"   },
			{"skillID3",			"string"   },
			{"skillID4",			"string"   },
			{"bossDescribe",			"string"   },
			{"bossAvatarId",			"string"   }
		};
    }
}
