/*
 * Holds the player's bag as a lazily created singleton. Server packets fill bagList, keyed by slot
 * id, and sortBagListByType rebuilds the per-type lists from it, ordered by each config's OrderId.
 * packageBagInfo loads a full bag and then rebuilds everything. updateBagData applies a single
 * slot change, keeps Leader's equipment records in step and sets IsNewInfo, so BroadcastBagInfo
 * can notify the UI at most every half second. responseComposeResult dispatches replies by a
 * leading byte, including the consumable use records that IsHaveUseCount and HasToolCanUse read,
 * and IsCanCompose checks crafting recipes recursively against bag counts.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class BagData
{
    /// <summary>
    /// Type codes matched against itemType from the packets and used as page selectors; ITEM_ALL
    /// selects every type at once.
    /// </summary>
    public const int ITEM_ALL = 0;
    public const int ITEM_CONSUME = 1;
    public const int ITEM_EQUIPMENT = 2;
    public const int ITEM_TOOL = 3;
    public const int ITEM_STONE = 4;

    /// <summary>
    /// Master store keyed by bagId, one stack per key; the typed lists below only hold references
    /// to these same objects and are rebuilt from it by sortBagListByType.
    /// </summary>
    public Dictionary<long, BagItem> bagList = new Dictionary<long, BagItem>();

    //装备
    public List<BagItem> equipList = new List<BagItem>();
    //消耗品
    public List<BagItem> consumeList = new List<BagItem>();
    //道具
    public List<BagItem> toolList = new List<BagItem>();
    //精魂石
    public List<BagItem> stoneList = new List<BagItem>();
    //素材
    public List<BagItem> sucaiList = new List<BagItem>();
    //临时
    public List<BagItem> tempList = new List<BagItem>();

    //道具记录
    public List<ConsumUseInfo> consumUseList = new List<ConsumUseInfo>();

    //当前选择的道具ID
    public string m_strCurSelItemId;
    //当前选择的包裹ID
    public string m_strCurSelBagId;

    //是否有新物品数量
    public bool m_isNew;
    //消耗品新物品数量
    public int consumeHaveNew;
    //装备新物品数量
    public int equipHaveNew;
    //精魂石新物品数量
    public int stoneHaveNew;
    //道具新物品数量
    public int toolHaveNew;

    /// <summary>
    /// Set by every updateBagData call and cleared only when BroadcastBagInfo actually sends, so a
    /// burst of updates collapses into one notification.
    /// </summary>
    public static bool IsNewInfo = false;
    /// <summary>
    /// Time.time of the last broadcast; 0 means none has been sent yet, which lets the first one go
    /// out at once.
    /// </summary>
    public static float PreSendTime;

    public BagData()
    { 
    }

    // static 静态实例
    private static BagData _Instance = null;
    public static BagData Instance
    {
        get
        {
            if (_Instance == null)
                _Instance = new BagData();
            return _Instance;
        }
    }

    /// <summary>
    /// Empties the store, the four typed lists and sucaiList and clears the selection;
    /// consumUseList and the per-type new counters keep their values.
    /// </summary>
    public void InitData()
    {
        bagList.Clear();
        equipList.Clear();
        consumeList.Clear();
        toolList.Clear();
        stoneList.Clear();
        sucaiList.Clear();
        m_strCurSelItemId = string.Empty;
        m_strCurSelBagId = string.Empty;
        m_isNew = false;
    }

    /// <summary>
    /// 用于排序的
    /// </summary>
    /// <param name="obj1"></param>
    /// <param name="obj2"></param>
    /// <returns></returns>
    private static int sortBagCompare(BagItem obj1, BagItem obj2)
    {
        // Sorts by config OrderId, lowest first, and on a tie puts the larger stack first: OrderId
        // 5 against 3 returns 1, so the 3 comes first; equal OrderIds with counts 10 and 4 return
        // -1, so the 10 comes first.
        ConsumeInfoItem item1 = null;
        ConsumeInfoItem item2 = null;

        int result = 0;

        // A null entry sorts after any item.
        if (obj1 == null && obj2 == null)
            return 0;

        if (obj1 != null && obj2 == null)
            return -1;

        if (obj1 == null && obj2 != null)
            return 1;

        // Both items are looked up in the table chosen by obj1's type, which works because each
        // list passed to Sort holds one type only.
        switch (obj1.itemType)
        {
            case BagData.ITEM_CONSUME:
                item1 = GameData.Instance.ConsumeItemDictionary[obj1.itemId] as ConsumeInfoItem;
                item2 = GameData.Instance.ConsumeItemDictionary[obj2.itemId] as ConsumeInfoItem;
                break;
            case BagData.ITEM_EQUIPMENT:
                item1 = GameData.Instance.EquipDictionary[obj1.itemId] as ConsumeInfoItem;
                item2 = GameData.Instance.EquipDictionary[obj2.itemId] as ConsumeInfoItem;
                break;
            case BagData.ITEM_STONE:
                item1 = GameData.Instance.StoneItemDictionary[obj1.itemId] as ConsumeInfoItem;
                item2 = GameData.Instance.StoneItemDictionary[obj2.itemId] as ConsumeInfoItem;
                break;
            case BagData.ITEM_TOOL:
                item1 = GameData.Instance.ToolItemDictionary[obj1.itemId] as ConsumeInfoItem;
                item2 = GameData.Instance.ToolItemDictionary[obj2.itemId] as ConsumeInfoItem;
                break;
        }
        if (item1.OrderId > item2.OrderId)
        {
            result = 1;
        }
        else if (item1.OrderId < item2.OrderId)
        {
            result = -1;
        }
        else if (item1.OrderId == item2.OrderId)
        {
            if (obj1.itemCount < obj2.itemCount)
                result = 1;
            else if (obj1.itemCount > obj2.itemCount)
                result = -1;
        }
        return result;
    }

    /// <summary>
    /// 获取物品选择的道具信息
    /// </summary>
    /// <returns></returns>
    public BagItem getBagItemByBagId(string _bagId)
    {
        // long.Parse throws on an empty or non-numeric string; an id that parses but has no slot
        // returns null.
        long bagid = long.Parse(_bagId);
        if (bagList.ContainsKey(bagid))
        {
            return bagList[bagid];
        }
        return null;
    }

    /// <summary>
    /// 获取物品相信信息
    /// </summary>
    /// <param name="ItemId"></param>
    /// <returns></returns>
    public ConsumeInfoItem GetItemInfo(int ItemId)
    {
        // Searches the consumable, equipment, stone and tool tables in that order and returns the
        // first hit, so an id found in several tables resolves to the earliest; null when none has
        // it.
        if (GameData.Instance.ConsumeItemDictionary.ContainsKey(ItemId))
        {
            return GameData.Instance.ConsumeItemDictionary[ItemId] as ConsumeInfoItem;
        }
        else if (GameData.Instance.EquipDictionary.ContainsKey(ItemId))
        {
            return GameData.Instance.EquipDictionary[ItemId] as ConsumeInfoItem;
        }
        else if (GameData.Instance.StoneItemDictionary.ContainsKey(ItemId))
        {
            return GameData.Instance.StoneItemDictionary[ItemId] as ConsumeInfoItem;
        }
        else if (GameData.Instance.ToolItemDictionary.ContainsKey(ItemId))
        {
            return GameData.Instance.ToolItemDictionary[ItemId] as ConsumeInfoItem;
        }
        return null;
    }

    /// <summary>
    /// 记录进入背包查看的新物品数量
    /// </summary>
    /// <param name="_type"> 0:全部，1：消耗品，2：装备，3：道具，4：精魂石</param>
    public void setItemNewNumber(int _type,int Count = 1)
    {
        // Only the four concrete types change a counter; ITEM_ALL and any other value are ignored.
        // Count defaults to one new item.
        switch (_type)
        {
            case BagData.ITEM_CONSUME:
                consumeHaveNew += Count;
                break;
            case BagData.ITEM_STONE:
                toolHaveNew += Count;
                break;
            case BagData.ITEM_EQUIPMENT:
                equipHaveNew += Count;
                break;
            case BagData.ITEM_TOOL:
                toolHaveNew += Count;
                break;
        }
    }

    public List<BagItem> GetItemListByPageType(int Type)
    {
        // Returns the live typed list, not a copy, so changes made by the caller alter the bag's
        // own list; any other type gets a fresh empty list. The tool page here is toolList alone,
        // without the stones that sucaiList adds.
        List<BagItem> mList = new List<BagItem>();
        switch (Type)
        { 
                case BagData.ITEM_CONSUME:
                        mList = consumeList;
                        break;
                case BagData.ITEM_EQUIPMENT:
                        mList = equipList;
                        break;
                case BagData.ITEM_STONE:
                        mList = stoneList;
                        break;
                case BagData.ITEM_TOOL:
                        mList = toolList;
                        break;
        }
        return mList;
    }

    /// <summary>
    /// 根据type从新排序list
    /// </summary>
    /// <param name="_type">排序类型</param>
   public void sortBagListByType(int _type)
    {
        // Clears only the list being rebuilt; ITEM_ALL and any other value fall to default and
        // clear all four.
        switch (_type)
        {
            case BagData.ITEM_CONSUME:
                consumeList.Clear();
                break;
            case BagData.ITEM_EQUIPMENT:
                equipList.Clear();
                break;
            case BagData.ITEM_STONE:
                stoneList.Clear();
                break;
            case BagData.ITEM_TOOL:
                toolList.Clear();
                break;
            default:
                consumeList.Clear();
                equipList.Clear();
                stoneList.Clear();
                toolList.Clear();
                break;

        }
        // Full rebuild: every bagList entry goes to the list for its itemType, then each list is
        // sorted; items of a type outside 1-4 stay only in bagList.
        if (_type == BagData.ITEM_ALL)
        {
            //全部要分类排序
            foreach (BagItem bi in bagList.Values)
            {
                switch (bi.itemType)
                {
                    case BagData.ITEM_CONSUME:
                        consumeList.Add(bi); break;
                    case BagData.ITEM_EQUIPMENT:
                        equipList.Add(bi); break;
                    case BagData.ITEM_STONE:
                        stoneList.Add(bi); break;
                    case BagData.ITEM_TOOL:
                        toolList.Add(bi); break;
                }
            }
            consumeList.Sort(sortBagCompare);
            equipList.Sort(sortBagCompare);
            stoneList.Sort(sortBagCompare);
            toolList.Sort(sortBagCompare);
            // Rebuilt after the sorts, so it holds the sorted tools followed by the sorted stones;
            // the tool page counts and indexes through it.
            sucaiList.Clear();
            sucaiList.AddRange(toolList);
            sucaiList.AddRange(stoneList);
        }
        else
        {
            // Single-type rebuild: only items of _type are collected and sorted, and the other
            // lists keep their current contents.
            foreach (BagItem bi in bagList.Values)
            {
                if (bi.itemType == _type)
                {
                    switch (bi.itemType)
                    {
                        case BagData.ITEM_CONSUME:
                            consumeList.Add(bi); break;
                        case BagData.ITEM_EQUIPMENT:
                            equipList.Add(bi); break;
                        case BagData.ITEM_STONE:
                            stoneList.Add(bi); break;
                        case BagData.ITEM_TOOL:
                            toolList.Add(bi); break;
                    }
                }
            }
            //根据类型把list排序 按道具类型排序
            switch (_type)
            {
                case BagData.ITEM_CONSUME:
                    consumeList.Sort(sortBagCompare); break;
                case BagData.ITEM_EQUIPMENT:
                    equipList.Sort(sortBagCompare); break;
                case BagData.ITEM_STONE:
                    stoneList.Sort(sortBagCompare); break;
                case BagData.ITEM_TOOL:
                    toolList.Sort(sortBagCompare); break;
            }
            // Rebuilt in this branch too, since a tool or stone change alters it.
            sucaiList.Clear();
            sucaiList.AddRange(toolList);
            sucaiList.AddRange(stoneList);
        }
    }

    /// <summary>
    /// 根据道具ID或得当当前道具信息
    /// </summary>
    /// <param name="_itemId"></param>
    /// <param name="_bagId"></param>
    /// <returns></returns>
    public BagItem getBagItem(string _itemId, string _bagId)
    {
        // Both strings are parsed first, so both must be numeric even when only one is used. A
        // non-zero bagId looks up that slot directly; bagId 0 returns the first slot holding
        // itemId in dictionary enumeration order, which is not a defined order when several slots
        // share the item.
        int itemid = int.Parse(_itemId);
        long bagid = long.Parse(_bagId);
        if (bagid != 0)
        {
            if (bagList.ContainsKey(bagid))
            {
                return bagList[bagid];
            }
        }
        else
        {
            foreach (BagItem equipItem in bagList.Values)
            {
                if (equipItem.itemId == itemid)
                {
                    return equipItem;
                }
            }
        }
        return null;
    }

    /// <summary>
    /// 根据type and 下标 获得中间item
    /// </summary>
    /// <param name="_type"></param>
    /// <param name="_index"></param>
    /// <returns></returns>
    public BagItem getBagItemByTypeAndIndex(int _type, int _index)
    {
        // Reads the sorted lists, so the result depends on the last sortBagListByType; the check
        // Count >= index + 1 is the same as index < Count.
        switch (_type)
        {
            case BagData.ITEM_CONSUME:
                if (consumeList.Count >= _index + 1)
                {
                    return consumeList[_index];
                }
                break;
            case BagData.ITEM_EQUIPMENT:
                if (equipList.Count >= _index + 1)
                {
                    return equipList[_index];
                }
                break;
            case BagData.ITEM_STONE:
                if (stoneList.Count >= _index + 1)
                {
                    return stoneList[_index];
                }
                break;
            case BagData.ITEM_TOOL:
                // The tool page reads sucaiList, so indices past the tools reach the stones: with
                // 3 tools and 2 stones, index 4 is the second stone.
                if (sucaiList.Count >= _index + 1)
                {
                    return sucaiList[_index];
                }
                break;
            case BagData.ITEM_ALL:
                // Walks bagList in enumeration order, which has nothing to do with any sort.
                int k = 0;
                foreach (BagItem equipItem in bagList.Values)
                {
                    if (k == _index)
                    {
                        return equipItem;
                    }
                    k++;
                }
                return null;
        }
        return null;
    }


    /// <summary>
    /// Inserts or replaces by bagId, which has the same effect as assigning bagList[bagId]. Only
    /// bagList changes, so the typed lists show the item after the next sortBagListByType.
    /// </summary>
    public void addBagData(BagItem _bagItem)
    {
        //如果已经存在用更新，不存在用添加
        if (!bagList.ContainsKey(_bagItem.bagId))
        {
            bagList.Add(_bagItem.bagId, _bagItem);
        }
        else
        {
            bagList.Remove(_bagItem.bagId);
            bagList.Add(_bagItem.bagId, _bagItem);
        }
    }

    /// <summary>
    /// 得到当前选择道具的信息
    /// </summary>
    /// <returns></returns>
    public BagItem getCurSelectBagData()
    {
        // Uses the stored selection strings; after InitData both are empty, so they must be set
        // before this call or the parsing throws.
        return getBagItem(m_strCurSelItemId, m_strCurSelBagId);
    }

    /// <summary>
    /// 据道具ID获得包裹内数量
    /// </summary>
    /// <param name="_itemId"></param>
    /// <returns></returns>
    public int getItemCountByItemId(string _itemId)
    {
        // Adds up itemCount over every slot with this itemId, because one item can fill several
        // slots: slots of 20 and 5 give 25.
        int itemid = int.Parse(_itemId);
        int count = 0;
        foreach (BagItem equipItem in bagList.Values)
        {
            if (equipItem.itemId == itemid)
            {
                count += equipItem.itemCount;
            }
        }
        return count;
    }

    /// <summary>
    /// 根据背包id获得道具数量
    /// </summary>
    /// <param name="_bagId"></param>
    /// <returns></returns>
    public int getItemCountByBagId(string _bagId)
    {
        // Returns the count of the one slot with this bagId, or 0 when there is none.
        long bagid = long.Parse(_bagId);
        int count = 0;
        foreach (BagItem equipItem in bagList.Values)
        {
            if (equipItem.bagId == bagid)
            {
                count = equipItem.itemCount;
                break;
            }
        }
        return count;
    }
    /// <summary>
    /// 响应bagdata更新
    /// </summary>
    public static void updateBagInfo(Packet b2o)
    {
        // Static entry point, so a packet handler can apply a bag update without holding the
        // instance.
        Instance.updateBagData(b2o);
    }

    /// <summary>
    /// bagItem对象
    /// </summary>
    public class BagItem
    {
        /// <summary>
        /// Server slot id, one per stack; it is also the key in bagList.
        /// </summary>
        public long bagId;
        public int itemId;
        public int itemCount;
        /// <summary>
        /// One of the ITEM_* codes; it decides which typed list holds the item.
        /// </summary>
        public int itemType;
        /// <summary>
        /// 1 marks the stack as newly gained; set from the packet on load and worked out again by
        /// updateBagData.
        /// </summary>
        public int isNew;
        /// <summary>
        /// Extra byte from the update packet; only updateBagData sets it.
        /// </summary>
        public int other;
        /// <summary>
        /// 物品是否已经被锁定
        /// </summary>
        public bool IsLock;
        public BagItem()
        {
        }

        /// <summary>
        /// 返回背包ID
        /// </summary>
        /// <returns></returns>
        public string getBagIdToString()
        {
            return bagId.ToString();
        }

        public ConsumeInfoItem GetItemConfig()
        {
            // Resolves through the four config tables in GetItemInfo's order; null when the id is
            // in none of them.
            return BagData.Instance.GetItemInfo(itemId); 
        }
    }

    /// <summary>
    /// 背包消息
    /// </summary>
    /// <param name="_b2o"></param>
    public void packageBagInfo(Packet _b2o)
    {
        // Reads a count-prefixed list whose records are long, int, int, short, int, byte in that
        // order; the reads must match the packet layout exactly or every later field shifts.
        short total = _b2o.readShort();
        
        for (int i = 0; i < total; i++)
        {
            BagItem bagItem = new BagItem();
            bagItem.bagId = _b2o.readLong();
            bagItem.itemId = _b2o.readInt();
            bagItem.itemType = _b2o.readInt();
            bagItem.itemCount = _b2o.readShort();
            bagItem.isNew = _b2o.readInt();
            bagItem.IsLock = _b2o.readByte() == 0 ? false : true;
            // Empty stacks are dropped. Dictionary.Add throws ArgumentException on a bagId that is
            // already present, so bagList must not hold these slots already.
            if (bagItem.itemCount > 0)
            {
                bagList.Add(bagItem.bagId, bagItem);
                // Only new consumables raise the flag and the counter; new items of other types
                // keep isNew but are not counted.
                if ((bagItem.isNew == 1) && (bagItem.itemType == ITEM_CONSUME))
                {
                    m_isNew = true;
                    setItemNewNumber(bagItem.itemType);
                }
            }
        }

        //运算得到数据排序
        sortBagListByType(ITEM_ALL);
    }

    /// <summary>
    /// 响应背包数量更改
    /// </summary>
    /// <param name="_bye2o"></param>
    public void updateBagData(Packet _bye2o)
    {
        // Record layout is long, int, int, int, byte, read in that order.
        long bagid = _bye2o.readLong();
        int itemid = _bye2o.readInt();
        int itemtype = _bye2o.readInt();
        int count = _bye2o.readInt();
        byte other = _bye2o.readByte();
        // Counts as new unless another slot already holds the same itemId.
        int isnew = 1;

        // Equipment records in Leader are updated first, from the raw packet count, before the bag
        // itself changes.
        if (itemtype == ITEM_EQUIPMENT)
        {
            updataAllEquipData(bagid, itemid, count);
        }

        if (bagList.ContainsKey(bagid))
        {
            //修改数量
            if (count > 0)
            {
                // A positive count replaces the stack size, and the stack counts as new only when
                // it grew: 3 to 5 sets isNew to 1, while 5 to 3 sets it to 0. The typed lists
                // share this object, so they show the new count at once but keep their old order.
                bagList[bagid].isNew = (count > bagList[bagid].itemCount) ? 1 : 0;
                bagList[bagid].itemCount = count;
                if ((bagList[bagid].isNew == 1) && (bagList[bagid].itemType == BagData.ITEM_CONSUME))
                    m_isNew = true;
            }
            else
            {
                //扣除数量
                bagList[bagid].itemCount = bagList[bagid].itemCount + count;
                // A non-positive count is added as a change: 4 plus -3 leaves 1 and keeps the
                // slot, while 4 plus -4 reaches 0, so the slot leaves its typed list and bagList
                // and that type is sorted again.
                if (bagList[bagid].itemCount <= 0)
                {
                    switch (bagList[bagid].itemType)
                    {
                        case BagData.ITEM_CONSUME:
                            consumeList.Remove(bagList[bagid]);
                            break;
                        case BagData.ITEM_EQUIPMENT:
                            equipList.Remove(bagList[bagid]);
                            break;
                        case BagData.ITEM_STONE:
                            stoneList.Remove(bagList[bagid]);
                            break;
                        case BagData.ITEM_TOOL:
                            toolList.Remove(bagList[bagid]);
                            break;
                    }
                    // The type is read before Remove because the entry is gone afterwards.
                    int type =  bagList[bagid].itemType;
                    bagList.Remove(bagid);
                    sortBagListByType(type);
                }
            }
        }
        else
        {
            //添加物品
            foreach (BagItem heldItem in bagList.Values)
            {
                if (heldItem.itemId == itemid)
                {
                    isnew = 0;
                    break;
                }
            }

            BagItem newItem = new BagItem();
            newItem.bagId = bagid;
            newItem.itemId = itemid;
            newItem.itemType = itemtype;
            newItem.itemCount = count;
            newItem.other = other;
            newItem.isNew = isnew;
            if ((isnew == 1) && (newItem.itemType == BagData.ITEM_CONSUME))
            {
                m_isNew = true;
                setItemNewNumber(newItem.itemType);
            }
            // New slot: it is added to bagList, then only its own type's list is rebuilt and
            // sorted.
            bagList.Add(bagid, newItem);
            sortBagListByType(itemtype);
        }
        // Marks a pending UI refresh for BroadcastBagInfo.
        IsNewInfo = true;
    }

    public static void BroadcastBagInfo()
    {
        if (IsNewInfo)
        {
            // Sends at most once per half second. With updates at 10.0 and 10.2, the call at 10.0
            // sends; the call at 10.2 is held back and IsNewInfo stays true; the next call after
            // 10.5 sends.
            if (PreSendTime == 0 || (Time.time - PreSendTime) > 0.5f)
            {
                UIManager.GetInstance().SendNotification("37", null);
                PreSendTime = Time.time;
                IsNewInfo = false;
            }
        }
    }

    /// <summary>
    /// 检查装备是否进行了升级，是则更新
    /// </summary>
    /// <param name="bagId"></param>
    /// <param name="itemId"></param>
    /// <param name="count"></param>
    public void updataAllEquipData(long bagId, int itemId, int count)
    {
        // A positive count creates a record for a slot not yet tracked and leaves an existing
        // record as it is; a count of 0 or below removes the record. Records are keyed by the
        // bagId string.
        if (count > 0)
        {
            if (!Leader.Instance.AllEquipData.ContainsKey(bagId.ToString()))
            {
                // A new record starts at level 1, with no washes and heroTpId -1, and takes its
                // icon, star level and attributes from the equipment config; initData runs on the
                // stored object after it is added.
                EquipInfo m_ItemData = new EquipInfo();
                m_ItemData.EquipId = bagId;
                m_ItemData.BaseId = itemId;
                m_ItemData.heroTpId = -1;
                m_ItemData.EquipLv = 1;
                m_ItemData.EquipWashCount = 0;
                EquipInfoItem equipInfo = GameData.Instance.EquipDictionary[m_ItemData.BaseId] as EquipInfoItem;
                m_ItemData.Icon = equipInfo.Img;
                m_ItemData.EquipStarLv = equipInfo.StarLevel;
                m_ItemData.PropertyCmdList = equipInfo.Attribute;
                Leader.Instance.AllEquipData.Add(bagId.ToString(), m_ItemData);
                EquipInfo equipdata = Leader.Instance.AllEquipData[bagId.ToString()] as EquipInfo;
                equipdata.initData();
            }
        }
        else
        {
            Leader.Instance.AllEquipData.Remove(bagId.ToString());
        }
    }


    /// <summary>
    /// Payload forwarded to the UI. The type 0 branch fills every field; the default branch sets
    /// only Type.
    /// </summary>
    public struct UpdateInfo
    {
        public int Type;
        public int CardId;
        public string BagId;
        public int EquipPosition;
        public int EquipId;
    }

    /// <summary>
    /// Use record for one item: useCount is how often itemId has been used, and it is compared
    /// against the config UseLimit.
    /// </summary>
    public class ConsumUseInfo
    {
        public int itemId;
        public int useCount;
        public ConsumUseInfo()
        {
        }
    }
    /// <summary>
    /// 挂装备，卸载装备
    /// </summary>
    /// <param name="b2o"></param>
    public void responseComposeResult(Packet b2o)
    {
        // The leading byte selects the reply kind, and each branch reads only its own fields, so
        // the branch has to match what the server wrote.
        byte replyKind = b2o.readByte();

        if (replyKind == 0)
        {
            //卸载装备
            UpdateInfo m_UpdateInfo;
            m_UpdateInfo = new UpdateInfo();
            // Type 0 forwards card, slot, position and equipment id to the UI under the packet's
            // policyId.
            m_UpdateInfo.Type = replyKind;
            m_UpdateInfo.CardId = b2o.readInt();

            m_UpdateInfo.BagId = b2o.readLong().ToString();
            m_UpdateInfo.EquipPosition = b2o.readInt();
            m_UpdateInfo.EquipId = b2o.readInt();

            UIManager.GetInstance().SendNotification(b2o.policyId.ToString(), m_UpdateInfo);
        }
        else if(replyKind == 3)
        {
            // Appends the records without clearing or merging the existing entries; consumUseCount
            // returns the first entry that matches an item id.
            int count = b2o.readInt();
            for (int i = 0; i < count; i++)
            {
                ConsumUseInfo m_ConsumUseInfo = new ConsumUseInfo();
                m_ConsumUseInfo.itemId = b2o.readInt();              
                m_ConsumUseInfo.useCount = b2o.readInt();
                consumUseList.Add(m_ConsumUseInfo);
            }
        }
        else if (replyKind == 4)
        {
            // Sets every use count to zero and keeps the item entries.
            for (int i = 0; i < consumUseList.Count; i++)
            {
                consumUseList[i].useCount = 0;
            }
        }
        else if (replyKind == 5)
        {
            int count = b2o.readInt();
            List<string> nickList = new List<string>();
            // Replaces the reward mission card list with the ids in the packet, stored as strings
            // of the long values.
            Leader.Instance.RewardMissionCardIdList.Clear();
            for (int i = 0; i < count; i++)
            {
                string heroTpId = b2o.readLong().ToString();
                Leader.Instance.RewardMissionCardIdList.Add(heroTpId);
            }
        }
        else if (replyKind == 6)
        {
            int itemId = b2o.readInt();
            int count = b2o.readInt();
            // Adds to an item's use count, and creates the record if it is missing.
            updateConsumUseCount(itemId, count);
        }
        else if (replyKind == 7)
        {
            byte isAttack = b2o.readByte();
            UIManager.GetInstance().SendNotification("three_brushes", "THREE_BRUSH_BATTLE_RESPONSE", isAttack, 0);
        }
        else if (replyKind == 8)
        {
            string info = b2o.readString();
            // Renames every quoted count key in the JSON text to num before decoding, so
            // {"count":2} becomes {"num":2}.
            info = info.Replace("\"count\"", "\"num\"");
            object selectJuntuanBossCardBag = JsonSupport.jsonDecode(info);

            UIManager.GetInstance().SendNotification("guildBoss", "GUILD_STAGE_LINEUP", selectJuntuanBossCardBag, 0);
        }
        else
        {
            UpdateInfo m_UpdateInfo;
            m_UpdateInfo = new UpdateInfo();
            // Any other kind reads one int as Type and forwards it under the packet's policyId.
            m_UpdateInfo.Type = b2o.readInt();

            UIManager.GetInstance().SendNotification(b2o.policyId.ToString(), m_UpdateInfo);
        }
        
    }

    /// <summary>
    /// Linear search; returns 0, meaning unused, when the item has no record.
    /// </summary>
    public int consumUseCount(int _itemId)
    {
        for (int i = 0; i < consumUseList.Count; i++)
        {
            if (consumUseList[i].itemId == _itemId)
            {
                return consumUseList[i].useCount;
            }
        }
        return 0;
    }
    public bool IsHaveUseCount(int _itemId)
    {
        // The item must exist in one of the config tables. A negative UseLimit means no limit;
        // otherwise uses remain while the limit minus the used count is positive: a limit of 3
        // with 2 used leaves 1 and returns true, and with 3 used it returns false.
        int UseLimit = GetItemInfo(_itemId).UseLimit;
        if (UseLimit < 0)
        {
            return true;
        }
        else
        {
            int count = UseLimit - consumUseCount(_itemId);
            if (count > 0)
            {
                return true;
            }
            return false;
        }
    }
    public void updateConsumUseCount(int _itemId, int _count)
    {
        // Adds to the existing record or starts a new one at _count; a negative _count lowers the
        // total.
        for (int i = 0; i < consumUseList.Count; i++)
        {
            if (consumUseList[i].itemId == _itemId)
            {
                consumUseList[i].useCount += _count;
                return;
            }
        }
        ConsumUseInfo newInfo = new ConsumUseInfo();
        newInfo.itemId = _itemId;
        newInfo.useCount = _count;
        consumUseList.Add(newInfo);
    }

    /// <summary>
    /// ITEM_TOOL counts sucaiList, tools plus stones, to match getBagItemByTypeAndIndex; ITEM_ALL
    /// counts every slot, including types outside the lists; other values give 0.
    /// </summary>
    public int getItemCount(int _type)
    {
        int count = 0;
        switch (_type)
        {
            case BagData.ITEM_CONSUME:
                count = consumeList.Count;
                break;
            case BagData.ITEM_EQUIPMENT:
                count = equipList.Count;
                break;
            case BagData.ITEM_STONE:
                count = stoneList.Count;
                break;
            case BagData.ITEM_TOOL:
                count = sucaiList.Count;
                break;
            case BagData.ITEM_ALL:
                count = bagList.Count;
                break;
        }
        return count;
    }

    /// <summary>
    /// 获得List格式的背包数据
    /// </summary>
    /// <returns></returns>
    public List<BagData.BagItem> GetBagList()
    {
        // Returns a new list on each call, so reordering it leaves bagList alone, but the BagItem
        // objects are shared and edits to them reach the bag.
        BagData.BagItem[] tempArray = new BagData.BagItem[bagList.Count];
        bagList.Values.CopyTo(tempArray, 0);
        return new List<BagData.BagItem>(tempArray);
    }

    //判断道具是否有可以召唤的道具
    public bool HasToolCanUse()
    {
        ConsumeInfoItem mConsumeInfoItem = null;
        foreach (BagData.BagItem BagItem in consumeList)
        {
            mConsumeInfoItem = BagItem.GetItemConfig();
            int HadCount = consumUseCount(BagItem.itemId);
            // Checks only consumeList: returns true as soon as one consumable has UseLimit -1 or
            // uses left, and false for an empty list.
            if (mConsumeInfoItem.UseLimit == -1 || mConsumeInfoItem.UseLimit > HadCount)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// 判断能否合成出指定数量的物品 包括子物品
    /// </summary>
    /// <param name="_itemId">目标物品的ID</param>
    /// <param name="_parNeedCount">父物品所需要合成的数目</param>
    /// <returns></returns>
    public bool IsCanCompose(int _itemId, int _parNeedCount)
    {
        bool isCanCompose = true;
        // Works only on equipment configs; an item whose ComId is 0 has no recipe and reports
        // false.
        EquipInfoItem itemConfig = GameData.Instance.EquipDictionary[_itemId] as EquipInfoItem;
        if (itemConfig.ComId == 0)
        {
            return false;
        }
        EquipExpressionItem mEquipExpressionItem = GameData.Instance.EquipComposeDictionary[itemConfig.ComId] as EquipExpressionItem;
        // Stuffs is read as "id,count" pairs separated by ';'; if a material has to be crafted,
        // its id is looked up as an equipment config in the recursive call.
        string[] mStuffs = mEquipExpressionItem.Stuffs.Split(';');
        for (int j = 0; j < mStuffs.Length; j++)
        {
            string[] mOne = mStuffs[j].Split(',');
            int mHasCount = BagData.Instance.getItemCountByItemId(mOne[0]);
            int mNeedCount = int.Parse(mOne[1]);
            // A short material recurses to craft the gap: needing 2 parents at 3 each while
            // holding 2 asks for 2*3-2 = 4 of that material. An amount that covers fewer parents
            // than needed recurses the same way: holding 4 at 3 each for 2 parents asks for
            // 2*3-4 = 2. Each material is checked against the full bag count on its own.
            if (mHasCount < mNeedCount)
            {
                //材料不足
                int mNowNeedCount = _parNeedCount * mNeedCount - mHasCount;
                if (!IsCanCompose(int.Parse(mOne[0]), mNowNeedCount))
                {
                    return false;
                }
            }
            else
            {
                if ((mHasCount / mNeedCount) < _parNeedCount)
                {
                    if (!IsCanCompose(int.Parse(mOne[0]), _parNeedCount * mNeedCount - mHasCount))
                    {
                        return false;
                    }
                }
            }
        }
        return isCanCompose;
    }

    /// <summary>
    /// 通过itemId获取精魂石
    /// </summary>
    /// <returns></returns>
    public BagData.BagItem GetBagItem_Stone(int _itemId)
    {
        // Searches the sorted stoneList rather than bagList and returns the first match in sorted
        // order.
        for (int i = 0; i < stoneList.Count; i++)
        {
            BagData.BagItem bItem = stoneList[i];
            if (bItem.itemId == _itemId)
                return bItem;
        }
        return null;
    }

    /// <summary>
    /// 通过bagId获取精魂石
    /// </summary>
    /// <returns></returns>
    public BagData.BagItem GetBagItem_Stone_ByBagId(long _bagId)
    {
        for (int i = 0; i < stoneList.Count; i++)
        {
            BagData.BagItem bItem = stoneList[i];
            if (bItem.bagId == _bagId)
                return bItem;
        }
        return null;
    }
    /// <summary>
    /// 通过bagId获取精魂石 lua=>Client
    /// </summary>
    /// <returns></returns>
    public BagData.BagItem GetBagItem_Stone_ByBagId_Lua(string _strBagId)
    {
        // Takes the slot id as text; long.Parse throws on non-numeric input.
        long _bagId = long.Parse(_strBagId);
        return GetBagItem_Stone_ByBagId(_bagId);
    }

    /// <summary>
    /// 设置物品的锁定状态
    /// </summary>
    /// <param name="BagId"></param>
    /// <param name="State"></param>
    public void SetItemLockState(string BagId, bool State)
    {
        // Unknown slot ids are ignored; only the client-side flag changes.
        BagData.BagItem BagItem = getBagItemByBagId(BagId);
        if (BagItem != null)
        {
            BagItem.IsLock = State;
        }
    }
}
