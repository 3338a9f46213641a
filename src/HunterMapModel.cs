/*
 * Builds an in-memory copy of the hunter map table and works out, from the hunters a player owns,
 * how many belong to each location and which attribute bonuses they grant. HunterMapData holds one
 * table row with its '#'-separated fields split apart, and HunterMapModel is a singleton created
 * on first use that loads every row once. Callers fill HaveHunterList with owned card ids and then
 * call UpdateValue. UpdateValue first recounts hunters per map, then rebuilds the attribute totals
 * from each card's own bonus plus the bonus of every fully collected location. InitData clears the
 * per-account lists without reloading the table.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 猎人地图单个地点信息
/// </summary>
public class HunterMapData
{
    public int hunterMapId;                                     //地图ID
    public string name;                                         //地图名称
    public List<string> mapDes;                                 //地图描述
    /// <summary>
    /// Command id passed to calculateAttribute once every hunter listed for this location is owned.
    /// </summary>
    public int attributeList;                                   //属性加成命令缩影 
    /// <summary>
    /// Holds the '#'-separated entries of the row's hunter list as strings; only its Count is
    /// compared against the owned-hunter tally.
    /// </summary>
    public ArrayList HunterList;                                //可拜访猎人
    public HunterMapData initHunterMapData(HunterMapItem value)
    {
        hunterMapId = value.hunterMapID;
        name = value.name;
        mapDes = SwitchUtil.Split2String(value.mapDes, '#');
        attributeList = value.attributeList;
        HunterList = new ArrayList(SwitchUtil.Split2String(value.HunterList, '#'));
        // Returns itself, so a fresh instance can be filled and used in one expression.
        return this;
    }

}

public class HunterMapModel
{
    public LuaDictionary HunterMapDataDictionary;               //地图数据容器
    /// <summary>
    /// Maps a map id to the number of owned hunters tied to that map; values come back untyped, so
    /// readers go through ToString and int.Parse.
    /// </summary>
    public LuaDictionary MapOfHunterCount;  					//拥有猎人
    public ArrayList HunterMapIdList;                           //地图ID列表
    /// <summary>
    /// Owned hunter card ids, filled by callers before UpdateValue; a repeated id is counted twice,
    /// both in the per-map counts and in the attribute totals.
    /// </summary>
    public ArrayList HaveHunterList;                            //已有猎人组合
    public int totalHunter;                                     //已有猎人总数
    /// <summary>
    /// Prop types in the order calculateAttribute first met them; AttributeData holds the matching
    /// running totals.
    /// </summary>
    public List<UnitPropType> AttributeTypeList;                //属性列表
    public Dictionary<UnitPropType, float> AttributeData;       //属性数据
    private static HunterMapModel mInstance = null;

    public HunterMapModel()
    {

    }

    public static HunterMapModel GetInstance()
    {
        // The first access also loads the map table, so later calls reuse the same data.
        if (mInstance == null)
        {
            mInstance = new HunterMapModel();
            mInstance.InitHunterMapData();
        }
        return mInstance;
    }

    //初始化账号对应数据
    public void InitData()
    {
        // Resets only per-account data; the map table stays, and AttributeData stays until the
        // next GetToalAttribute.
        HaveHunterList.Clear();
        MapOfHunterCount.Clear();
        AttributeTypeList.Clear();
    }

    //初始化Map表数据
    public void InitHunterMapData()
    {
        // Every container is created here, so InitData's Clear calls depend on this having run,
        // which GetInstance ensures.
        HunterMapDataDictionary = new LuaDictionary();
        HunterMapIdList = new ArrayList(); ;
        HaveHunterList = new ArrayList();
        MapOfHunterCount = new LuaDictionary();
        AttributeTypeList = new List<UnitPropType>();
        AttributeData = new Dictionary<UnitPropType, float>();
        // HunterMapIdList keeps the table's enumeration order, while the dictionary gives lookup
        // by id.
        foreach (HunterMapItem item in GameData.Instance.HunterMapItemDictionary.Values)
        {
            HunterMapData mapData = new HunterMapData();
            mapData.initHunterMapData(item);
            HunterMapIdList.Add(mapData.hunterMapId);
            HunterMapDataDictionary.Add(mapData.hunterMapId, mapData);
        }
    }
    /// <summary>
    /// 提升猎人地图中猎人个数
    /// </summary>
    public void UpdataMapOfHunter()
    {
        // Counts from scratch each time, so hunters no longer owned drop out. Example: cards with
        // hunterMapID "1#2" and "2" give map 1 a count of 1 and map 2 a count of 2.
        MapOfHunterCount.Clear();
        foreach (int cardId in HaveHunterList)
        {
            // Each owned id must exist in CardInfoDictionary as a CardPropertyItem; otherwise the
            // cast gives null and this line throws.
            string mapstr = (GameData.Instance.CardInfoDictionary[cardId] as CardPropertyItem).hunterMapID;
            List<int> maplist = SwitchUtil.Split2Int(mapstr, '#');
            foreach (int id in maplist)
            {
                if (MapOfHunterCount.ContainsKey(id))
                {
                    // Stored values come back untyped, so the count is read through ToString and
                    // int.Parse before one is added.
                    MapOfHunterCount[id] = int.Parse(MapOfHunterCount[id].ToString()) + 1;
                }
                else
                {
                    MapOfHunterCount.Add(id, 1);
                }
            }
        }
    }
    /// <summary>
    /// 更新全局数据
    /// </summary>
    public void UpdateValue()
    {
        // Order matters: GetToalAttribute reads MapOfHunterCount, so the per-map counts must be
        // refreshed first.
        UpdataMapOfHunter();
        GetToalAttribute();
        
    }
   /// <summary>
   /// 获取拥有的总属性
   /// </summary>
    public void GetToalAttribute()
    {
        // Both totals are rebuilt from empty, so repeated calls do not double the bonuses.
        AttributeTypeList.Clear();
        AttributeData.Clear();
        LuaDictionary dic = GameData.Instance.CardInfoDictionary;
        foreach (int id in HaveHunterList)
        {
            // Every owned hunter adds its own haveAttribute command set.
            calculateAttribute((dic[id] as CardPropertyItem).haveAttribute);
        }
        foreach (int key in MapOfHunterCount.Keys)
        {
            int summary = int.Parse(MapOfHunterCount[key].ToString());
            HunterMapData mapdata = HunterMapDataDictionary[key] as HunterMapData;
            // A location's bonus applies only once the owned count equals the number of hunters it
            // lists; for a list "11#12#13" all three must be owned, and a count of 2 adds nothing.
            if (summary == mapdata.HunterList.Count)
            {
                calculateAttribute(mapdata.attributeList);
            }
        }
    }
    /// <summary>
    /// 计算属性
    /// </summary>
    /// <param name="OPId"></param>
    public void calculateAttribute(int OPId)
    {
        List<BaseCommand> commandList = CommandLibrary.GetIntance().GetCommand(OPId);
        foreach (BaseCommand bc in commandList)
        {
            // Only commands that take effect on start count; the rest of the set is skipped.
            if (bc.OPerationData.ExcuteTime == EnumLibrary.CommandActiveTime.COMMANDACTIVETIME_ONSTART)
            {
                if (!AttributeTypeList.Contains(bc.CalPropType))
                {
                    AttributeTypeList.Add(bc.CalPropType);
                    // Each command adds the absolute value of Parameter1 plus Parameter2, so
                    // parameters 5 and -8 add 3; the first time a prop type appears, both its list
                    // entry and its total are created.
                    AttributeData.Add(bc.CalPropType, Mathf.Abs(bc.OPerationData.Parameter1 + bc.OPerationData.Parameter2));
                }
                else
                {
                    AttributeData[bc.CalPropType] += Mathf.Abs(bc.OPerationData.Parameter1 + bc.OPerationData.Parameter2);
                }
            }
        }
    }

    public string getStringAttribute(UnitPropType Type)
    {
        // Throws for a type that has not been summed yet; AttributeTypeList lists the types that
        // are present.
        return AttributeData[Type].ToString();
    }
}
