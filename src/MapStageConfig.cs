/*
 * Config records for maps, chapters and stages. Each record is filled from a table row
 * (MapOwnItem, ChapterItem, StageItem) by its init method, which copies plain fields and parses
 * packed strings through SwitchUtil into lists and LuaDictionary maps. The packed strings use '#'
 * between entries, '=' between a key and its value, and ',' or ';' inside values. Stage parsing
 * fills monsterWave, FirstReward and ModeList in place, while the reward maps are taken from
 * return values.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;
using System;

public class ItemPrefabShow {
    public const int TYPE_NONE = 0;
    public const int TYPE_COIN = 1;        // 银币
    public const int TYPE_DIAMOND = 2;    // 钻石
    public const int TYPE_COMMON = 3;     // 普通道具
    public const int TYPE_SOUL = 4;     // 灵魂石

    public const int QUALITY_GRAY = 0;
    public const int QUALITY_WHITE = 1;
    public const int QUALITY_GREEN = 2;
    public const int QUALITY_BLUE = 3;
    public const int QUALITY_PURPLE = 4;
    public const int QUALITY_ORANGE = 5;
    public const int QUALITY_RED = 6;

    //Rare 品质值， 0-6表示灰，白， 绿， 蓝， 紫， 橙， 红

	public int Id;
	public string Icon;
	public int Quality;
	public int Type;
    public int Count;
}

public class MapData
{
    public int mapID;
    public string mapName;
    public string mapRes;                       // 地图资源
    public int BeforeMapId;
    public int AfterMapId;
    public string mapTitle;
    public ArrayList mapChapter = new ArrayList();

    public MapData()
    {
    }

    /// <summary>
    /// Copies the row's fields, turns its '#'-packed chapter list into string entries, and returns
    /// this so creation and filling can be chained.
    /// </summary>
    public MapData initMapData(MapOwnItem value)
    {
        mapID = value.mapId;
        mapName = value.mapName;
        // 根据 mapChapter 的值 得到是第几章节
        mapChapter = new ArrayList(SwitchUtil.Split2String(value.mapChapter, '#'));
        mapRes = value.mapRes;
        BeforeMapId = value.BeforeMapId;
        AfterMapId = value.AfterMapId;
        mapTitle = value.mapTitle;

        return this;
    }

}

public class ChpterData
{
    public int ChapterId;
    public List<string> ChapterName;                  // 章节名称 可有多个
    public string resName;                            // 资源
    public int openLv;                                // 开放等级
    public LuaDictionary awards = new LuaDictionary();// 奖励
    public int belongTo;                              //属于（1：剧情，2：支线，3：探索，4：竞技场）
    public List<string> position;                     // 坐标 可有多个
    public int preId;                                 // 前排关联ID
    public int nextId;                                // 后排关联ID
    public int ModeCount;                             // 难度等级数
    public List<int> FirstModeId;                     // 初次挑战难度等级Id
    public List<int> GiftCount;                       // 初次搜索赠送礼物数
    
    public ChpterData()
    {
    }

    /// <summary>
    /// Fills the record and returns belongTo, which hands the caller the chapter's category. Names,
    /// coordinates, first mode ids and gift counts each arrive as '#'-separated lists.
    /// </summary>
    public int InitChpterData(ChapterItem value)
    {
        ChapterId = value.Id;
        ChapterName = SwitchUtil.Split2String(value.Name,'#');
        resName = value.ResName;
        openLv = value.Lv;
        awards = GetGiftItem(value.Awards);
        belongTo = value.belongTo;
        position = SwitchUtil.Split2String(value.coordinate, '#');
        preId = value.preId;
        nextId = value.NextId;
        ModeCount = value.ModeCount;
        FirstModeId = SwitchUtil.Split2Int(value.FirstModeID, '#');
        GiftCount = SwitchUtil.Split2Int(value.GiftCount, '#');
        

        return belongTo;
    }

    /// <summary>
    /// 解析出礼物内容
    /// 每个道具用','分隔，每个职业并列放在二维数组内！
    /// </summary>
    /// <param name="Gift"></param>
    /// <returns></returns>
    public LuaDictionary GetGiftItem(string Gift)
    {
        LuaDictionary back = new LuaDictionary();
        ArrayList temp = new ArrayList(SwitchUtil.Split2String(Gift, '#'));
        // Each '#' entry reads key=items, with items separated by ';' and each item split on ','.
        // For example, "1=101,5;102,3#2=201,1" gives key 1 with the lists [101,5] and [102,3], and
        // key 2 with [201,1], all kept as strings.
        foreach (string J in temp) {           
            //每个元素按等级拆
            ArrayList jList = new ArrayList();
            List<string> JSplit = SwitchUtil.Split2String(J, '=');
            List<string> IarrayList = SwitchUtil.Split2String(JSplit[1], ';');
            //遍历出所有 道具 = 概率 的元素
            foreach (string I in IarrayList) {
                ArrayList iList = new ArrayList(SwitchUtil.Split2String(I, ','));
                jList.Add(iList);
            }
            back.Add(Convert.ToInt32(JSplit[0]), jList);
        }        
        return back;
    }
}

//难度等级
public class stageMode{
    /// <summary>
    /// The ModeList keys built by GetStagePassCondition start at 1 and are padded up to 3, the same
    /// range as these codes.
    /// </summary>
    public const int USUALLY_MODE = 1;      // 总的难度等级
    public const int TIME_MODE = 2;        // 时间难度等级
    public const int SPECIAL_MODE = 3;     // 特殊难度等级
}

public class stageData
{
    public int stageID;                                     // 关卡ID
    public int chapterID;                                   //章节ID
    public string stageName;                                // 关卡名称
    public string bossCode;                                 // boss编码
    public string StageDesc;                                // 关卡描述
    public string StageDescCommonTime;                      // 关卡描述
    public string StageDescCommonSpecial;                   // 关卡描述
    public LuaDictionary monsterWave;                       // 怪物信息
    public LuaDictionary FirstReward;                       // 关卡通关最初奖励
    public int toDialogueId;                                // 关卡开始对白Id
    public int preStageId;                                  // 本关卡挑战条件之正常关卡
    public int PreBossId;                                   // 本关卡挑战条件之BOSS关卡
    public int nextStageId;                                 // 解锁检测：下一关Id
    public int nextBossID;                                  // 解锁检测：下一关Boss Id
    public LuaDictionary ModeList = new LuaDictionary();    // 难度等级
    public LuaDictionary moneyReward = new LuaDictionary(); // 通关的金币奖励
    public LuaDictionary teamExpReward = new LuaDictionary();// 通关的队伍等级经验值
    public LuaDictionary otherReward = new LuaDictionary(); // 显示道具
    public bool Mode;                                       // 有无挑战次数 true有 false 无
    public ArrayList MaxFightCount;                         // 最大可挑战次数
    public ArrayList endCostPower;                          // 关卡通关消耗的体力
    public string StagePicture;                             // 关卡图片
    public string mapRes;                                   // 地图资源  
    public bool PositonType;                                // 位置类型

    public stageData()
    {
    }

    /// <summary>
    /// getMonsterWave, getFirstReward and GetStagePassCondition fill their fields in place, and
    /// their return values are ignored here. The money, team-experience and shown rewards are
    /// replaced with new dictionaries. Returning chapterID tells the caller which chapter the stage
    /// belongs to.
    /// </summary>
    public int InitStageData(StageItem value)
    {
        stageID = value.StageId;
        chapterID = value.ChapterId;
        
        stageName = value.StageName;
        bossCode = value.BossCode;
        
        StageDesc = value.StageDesc;
        StageDescCommonTime = value.StageDescTime;
        StageDescCommonSpecial = value.StageDescSpec;
        getMonsterWave(value.MonsterWave);
        getFirstReward(value.FirstReward);

        toDialogueId = value.TogDialogueId;   
       
        preStageId = value.PreStageId;
        PreBossId = value.PreBossId;

        Mode = value.Mode;

        // Per-mode challenge limits and stamina costs arrive as '#'-separated integers.
        MaxFightCount = new ArrayList(SwitchUtil.Split2Int(value.MaxChallengeCount, '#'));
        endCostPower = new ArrayList(SwitchUtil.Split2Int(value.EndCostPower, '#'));

        StagePicture = value.StageIcon;
        mapRes = value.MapRes;
        
        GetStagePassCondition(value.NormalConditions);

        PositonType = value.PositonType;
        nextBossID = value.nextBossID;
        nextStageId = value.nextStageId;

        moneyReward = GetReward(value.MoneyReward);
        teamExpReward = GetReward(value.TeamExpReward);

        otherReward = getItemReward(value.ShowReward);
                 
        return chapterID;
    }

    public LuaDictionary GetReward(string moneyDes)
    {
        LuaDictionary data = new LuaDictionary();
        // A null, empty or "0" string means no reward and yields an empty map. Otherwise
        // "1=500#2=20" maps 1 to 500 and 2 to 20.
        if (moneyDes != null && moneyDes != string.Empty && moneyDes != "0")
        {
            List<string> temp = SwitchUtil.Split2String(moneyDes, '#');
            foreach (string i in temp)
            {
                List<int> tempData = SwitchUtil.Split2IntWithZero(i, '=');
                data.Add(tempData[0], tempData[1]);
            }
        }

        return data;
    }

    public LuaDictionary getItemReward(string ItemReward)
    {
        LuaDictionary Icons = new LuaDictionary();
        // Uses the same guard as GetReward, but each value stays a list of strings, so "3=101,2"
        // maps 3 to ["101","2"].
        if (ItemReward != null && ItemReward != string.Empty && ItemReward != "0")
        {
            List<string> temp = SwitchUtil.Split2String(ItemReward, '#');
            foreach (string i in temp)
            {
                List<string> temp1 = SwitchUtil.Split2String(i, '=');
                ArrayList tempDataArray = new ArrayList(SwitchUtil.Split2String(temp1[1], ','));
                Icons.Add(Convert.ToInt32(temp1[0]), tempDataArray);
            }
        }

        return Icons;
    }

    public LuaDictionary getMonsterWave(string MonsterValue)
    {
        // The map is created lazily and then appended to, so a second call adds its waves to those
        // already stored. Unlike the reward parsers, this one has no empty or "0" guard.
        if (monsterWave == null)
        {
            monsterWave = new LuaDictionary();
        }
        List<string> monsterString = SwitchUtil.Split2String(MonsterValue, '#');
        foreach (string monsterInfo in monsterString)
        {
            List<int> info = SwitchUtil.Split2Int(monsterInfo, '=');
            monsterWave.Add(info[0], info[1]);
        }

        return monsterWave;
    }

    public LuaDictionary getFirstReward(string Reward)
    {
        if (FirstReward == null)
        {
            FirstReward = new LuaDictionary();
        }

        // Entries go into the existing FirstReward map, with each id mapped to its ','-separated
        // string list.
        if (Reward != null && Reward != string.Empty && Reward != "0")
        {
            List<string> temp = SwitchUtil.Split2String(Reward, '#');
            foreach (string i in temp)
            {
                List<string> temp1 = SwitchUtil.Split2String(i, '=');
                ArrayList tempDataArray = new ArrayList(SwitchUtil.Split2String(temp1[1], ','));
                FirstReward.Add(Convert.ToInt32(temp1[0]), tempDataArray);
            }
        }

        return FirstReward;
    }

    /// <summary>
    /// 解析各难度关卡通关条件
    /// </summary>
    /// <param name="StagePassCondition"></param>
    /// <returns></returns>
    public LuaDictionary GetStagePassCondition(string StagePassCondition)
    {
        if (ModeList == null)
        {
            ModeList = new LuaDictionary();
        }

        int i = 1;
        // Each '#' slot becomes one mode, numbered from 1. A slot of comma-separated name=value
        // pairs takes the first pair's value as cond and appends the later values to iParams,
        // while an empty or "0" slot gets cond 0. For example, "a=2,b=5,c=7#0" gives mode 1 with
        // cond 2 and params 5 and 7, and mode 2 with cond 0.
        List<string> valueList = SwitchUtil.Split2StringWithNull(StagePassCondition, '#');
        foreach (string j in valueList)
        {
            StagePassCondition value = new StagePassCondition();
            if (j != null && j != string.Empty && j != "0")
            {
                List<string> tempDataArray = SwitchUtil.Split2String(j, ',');
                for (int k = 0; k < tempDataArray.Count; k++)
                {
                    List<string> tempValue = SwitchUtil.Split2String(tempDataArray[k], '=');
                    if (k == 0)
                    {
                        value.cond = Convert.ToInt32(tempValue[1]);
                    }
                    else
                    {
                        value.iParams.Add(Convert.ToInt32(tempValue[1]));
                    }
                }
            }
            else
            {
                value.cond = 0;
            }

            ModeList.Add(i , value);
            i++;
        }
        // Modes the string did not cover are padded with cond 0 up to 3, so on a fresh record keys
        // 1 to 3 exist after one call. A string with more than three slots keeps its extra keys.
        for (; i <= 3; i++)
        {
            StagePassCondition value = new StagePassCondition();
            value.cond = 0;
            ModeList.Add(i, value);
        }

        return ModeList;

    }
}
