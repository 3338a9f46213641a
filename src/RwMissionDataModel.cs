/*
 * Keeps the client's list of bounty missions and the set of heroes currently sent on them, shared
 * through one lazily created instance. getRwMissionDataList rebuilds everything from a full server
 * packet. It gives each mission three hero slots, marks every listed hero as busy, then sorts
 * missions by table Type. updateRwMissionDataList later rewrites one mission from a dispatch or
 * finish packet, adding heroes to the busy lists or removing them. The busy lists and each
 * mission's temporary picks feed the checks that decide which heroes the role model may offer for
 * the selected mission, whose list index is m_selCurDataId.
 */
using System;
using System.Collections.Generic;
using System.Collections;

public class RwMissionDataModel
{
    /// <summary>
    /// 同时做任务的战斗者的数量
    /// </summary>
    public const int RW_MAX_BATTLE_COUNT = 3;

    private static RwMissionDataModel _Instance;
    public int m_selCurMissionoId = 0;//选中任务奖赏的ID
    public int m_iSelHunterIdx = 0;// 选中的猎手的下标

    /// <summary>
    /// Index into rwMissionDataList of the mission being worked on, not a missionId. The role model
    /// reads rwMissionDataList at this index, so it must be in range and refers to the order left
    /// by the type sort.
    /// </summary>
    public int m_selCurDataId = 0;
    /// <summary>
    /// Mission taken from the last finish packet (negative missionId) in updateRwMissionDataList;
    /// it stays in rwMissionDataList, and InitData does not reset it.
    /// </summary>
    public RwMissionData delData = null;
    public List<RwMissionData> rwMissionDataList = new List<RwMissionData>();


    /// <summary>
    /// Bag ids (strings) of every hero currently out on any mission; rebuilt by
    /// getRwMissionDataList and grown or shrunk by updateRwMissionDataList.
    /// </summary>
    public ArrayList rwMissionBattledHeroList = new ArrayList();
    /// <summary>
    /// CardId values of those heroes, added only when the bag id resolves to an owned card, so this
    /// list can be shorter than rwMissionBattledHeroList and is not index-aligned with it.
    /// </summary>
    public ArrayList rwMissionBattledHeroCardIdList = new ArrayList();
    /// <summary>
    /// 任务数据结构
    /// </summary>
    public class RwMissionData
    {
        /// <summary>
        /// 任务ID，对应任务表中的Mission_ID
        /// </summary>
        public int missionId;
        /// <summary>
        /// Set to 2 on dispatch. Statuses 4 and 5 carry an existTime in the full packet, and isRest
        /// needs every mission at 5.
        /// </summary>
        public int missionStatus;
        public int refreshTimes;
        public int refreshMaxTimes;
        /// <summary>
        /// Remaining time in milliseconds, as passed to GetFormatTimeByMilliSecond and counted down
        /// by getExistTimeStringAndSub.
        /// </summary>
        public long existTime;

        /// <summary>
        /// RW_MAX_BATTLE_COUNT slots of hero bag ids confirmed by the server; empty slots hold
        /// string.Empty.
        /// </summary>
        public ArrayList useHeroIdList;
        /// <summary>
        /// CardId per slot, 0 when empty; only updateRwMissionDataList writes real values, and the
        /// full packet leaves every slot at 0.
        /// </summary>
        public ArrayList useHeroCardIdList;
        /// <summary>
        /// One value per resolved hero from the latest update packet, appended in packet order, so
        /// it is not slot-indexed when a hero fails to resolve.
        /// </summary>
        public ArrayList useHeroExpPrecent;

        public int successRate;
        public String extraAward;
        public int extraAwardCount;

        /// <summary>
        /// Per-slot picks not yet sent to the server, with the same size and placeholders as
        /// useHeroIdList; updateRwMissionDataList wipes them when the server answers.
        /// </summary>
        public ArrayList useHeroIdListTmp;
        public ArrayList useHeroCardIdListTmp;

        public int successRateTmp;
        public ArrayList iNeedAbilityList;
        public int baseSuccessRate;

        public byte finish_now_total;
        public byte finish_now_left;
        public byte refresh_diamond;

        /// <summary>
        /// 获得任务存在时间string类型
        /// </summary>
        /// <param name="_millSecond"></param>
        /// <returns></returns>
        public string getExistTimeStringAndSub(int _millSecond)
        {
            // The text is built from the value before the subtraction: with existTime 5000 and
            // _millSecond 1000, the call returns the text for 5000 and leaves 4000 for the next
            // call.
            String existTimestr = GameTools.GetFormatTimeByMilliSecond(existTime);
            existTime -= _millSecond;
            return existTimestr;
        }

        public bool isUserTmpInMission(string _cardId)
        {
            bool result = false;
            // Returns true at the first temporary slot that matches _cardId; an empty list or no
            // match gives false.
            for (int i = 0; i < this.useHeroIdListTmp.Count; i++)
            {
                if (object.Equals(this.useHeroIdListTmp[i], _cardId))
                {
                    return true;
                }
            }

            return result;
        }

    }

    public RwMissionDataModel()
    {
    }

    /// <summary>
    /// Created on first read and shared by every caller, including RwMissionRoleDataModel.
    /// </summary>
    public static RwMissionDataModel Instance
    {
        get
        {
            if (_Instance == null)
            {
                _Instance = new RwMissionDataModel();
            }
            return _Instance;
        }
    }

    public void InitData()
    {
        // Resets the selection and empties the mission and busy lists, ready for the next full
        // packet.
        this.m_selCurMissionoId = 0;
        this.m_iSelHunterIdx = 0;
        this.m_selCurDataId = 0;

        this.rwMissionDataList.Clear();

        this.rwMissionBattledHeroList.Clear();
        this.rwMissionBattledHeroCardIdList.Clear();
    }

    /// <summary>
    /// 是否当前战斗者
    /// </summary>
    /// <param name="_cardId"></param>
    /// <returns></returns>
    public bool isBattleInMission(string _cardId)
    {
        bool result = false;
        // Linear scan of the busy bag ids; an empty list gives false.
        for (int i = 0; i < this.rwMissionBattledHeroList.Count; i++)
        {
            if (object.Equals(this.rwMissionBattledHeroList[i], _cardId))
            {
                return true;
            }
        }

        return result;
    }

    /// <summary>
    /// True when another owned copy with the same CardId as the card at _cardId is out on a
    /// mission. A CardId match returns false if this very card is the busy one and true otherwise;
    /// no match or an empty list gives false.
    /// </summary>
    public bool isSameCardIdBattleInMission(string _cardId)
    {
        bool result = false;
        for (int i = 0; i < this.rwMissionBattledHeroCardIdList.Count; i++)
        {
            // The lookup runs only when at least one busy CardId exists, and the card must resolve
            // because its CardId is read right after.
            RoleCardInfo tempCardInfo = Leader.Instance.GetCardFromOwnListById(_cardId);
            if (int.Parse(this.rwMissionBattledHeroCardIdList[i].ToString()) == tempCardInfo.CardId)
            {
                if (isBattleInMission(_cardId))
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
        }

        return result;
    }

    /// <summary>
    /// Same test as isSameCardIdBattleInMission, run against the temporary picks of the mission at
    /// list index _id, not a missionId. It is true only when a different copy of this CardId is
    /// already picked for that mission; empty slots hold 0 and match only a CardId of 0.
    /// </summary>
    public bool isSameCardIdUpTempInMission(string _cardId, int _id)
    {
        bool result = false;
        RwMissionData tempData = this.rwMissionDataList[_id];
        for (int i = 0; i < tempData.useHeroCardIdListTmp.Count; i++)
        {
            RoleCardInfo tempCardInfo = Leader.Instance.GetCardFromOwnListById(_cardId);
           
            if (int.Parse(tempData.useHeroCardIdListTmp[i].ToString()) == tempCardInfo.CardId)
            {
                if (tempData.isUserTmpInMission(_cardId))
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
        }

        return result;
    }



	public bool isRest()
	{
		// True only if every mission has status 5; an empty mission list also gives true.
		for (int i = 0 ; i < this.rwMissionDataList.Count ; i++)
		{
            if (this.rwMissionDataList[i].missionStatus == 5)
            {
            }
            else
            {
                return false;
            }
		}

		return true;
	}


    /// <summary>
    /// Comparison for List.Sort: nulls first, then ascending Type from the reward mission table.
    /// Equal Types give 0, and List.Sort does not keep their previous order. Every missionId must
    /// be a key of RewardMissionDictionary.
    /// </summary>
    static private int sortRwMissionCompare(RwMissionData obj1, RwMissionData obj2)
    {
        RewardMissionInfoItem tempMissionInfo1;
        RewardMissionInfoItem tempMissionInfo2;
        int result = 0;
        if (obj1 == null && obj2 == null)
        {
            return 0;
        }
        if (obj1 != null && obj2 == null)
        {
            return 1;
        }
        if (obj1 == null && obj2 != null)
        {
            return -1;
        }

        tempMissionInfo1 = GameData.Instance.RewardMissionDictionary[obj1.missionId] as RewardMissionInfoItem;
        tempMissionInfo2 = GameData.Instance.RewardMissionDictionary[obj2.missionId] as RewardMissionInfoItem;

        if (tempMissionInfo1.Type > tempMissionInfo2.Type)
        {
            result = 1;
        }
        else if (tempMissionInfo1.Type < tempMissionInfo2.Type)
        {
            result = -1;
        }
        return result;
    }

    /// <summary>
    /// Linear search by table missionId; returns null when no mission has it.
    /// </summary>
    public RwMissionData getMissionDataByMissionId(int _id)
    {
        for (int i = 0; i < this.rwMissionDataList.Count; i++)
        {
            if (this.rwMissionDataList[i].missionId == _id)
            {
                return this.rwMissionDataList[i];
            }
        }
        return null;
    }

    /// <summary>
    /// 主动更新某个任务，包括出发和提前完成
    /// </summary>
    /// <param name="b2o"></param>
    public void updateRwMissionDataList(Packet b2o)
    {
        // Notification payload: the absolute mission id, 1 if finished or else 0, and the server's
        // success value, which is 0 unless finished.
        object[] strArr = new object[3];

        int isFinished = 0;
        int isSuccess = 0;

        // A negative id marks the mission as finished, and its absolute value names the mission,
        // so -7 finishes mission 7.
        int missionId = b2o.readInt();
        RwMissionData tempData = this.getMissionDataByMissionId(System.Math.Abs( missionId));
        tempData.successRate = b2o.readInt();
        int count = b2o.readShort();
        // Every slot of this mission, confirmed and temporary, is emptied before the packet's
        // heroes are written back by position, so slots at or beyond count end up empty.
        for (int i = 0; i < tempData.useHeroIdList.Count; i++)
        {
            tempData.useHeroIdListTmp[i] = string.Empty;
            tempData.useHeroCardIdListTmp[i] = 0;
            tempData.useHeroCardIdList[i] = 0;
            tempData.useHeroIdList[i] = string.Empty;
        }
        tempData.useHeroExpPrecent.Clear();

        // count must not exceed the slot count set up by getRwMissionDataList
        // (RW_MAX_BATTLE_COUNT), because assigning past an ArrayList's Count throws.
        for (int i = 0; i < count; i++)
        {
            string cardId = b2o.readString();
            int heroExpPct = b2o.readInt();
            tempData.useHeroIdList[i] = cardId;
            RoleCardInfo tempInfo = Leader.Instance.GetCardFromOwnListById(cardId);
            if (tempInfo != null)
            {
                tempData.useHeroCardIdList[i] = tempInfo.CardId;
                // A hero is added to the busy lists only once, so a repeated dispatch packet does
                // not duplicate it.
                if (!isBattleInMission(tempData.useHeroIdList[i].ToString()))
                {
                    this.rwMissionBattledHeroList.Add(cardId);
                    this.rwMissionBattledHeroCardIdList.Add(tempInfo.CardId);
                }
                tempData.useHeroExpPrecent.Add(heroExpPct);
            }

        }

        // Finish packets then carry an int success value, and dispatch packets carry a long
        // remaining time instead. For a finish, the heroes just registered as busy are removed
        // again from both busy lists.
        if (missionId < 0)
        {
            isFinished = 1;
            isSuccess = b2o.readInt();
            this.delData = tempData;
            for (int i = 0; i < tempData.useHeroIdList.Count; i++)
            {
                if (isBattleInMission(tempData.useHeroIdList[i].ToString()))
                {
                    this.rwMissionBattledHeroList.Remove(tempData.useHeroIdList[i]);
                    // Entries are plain CardId values, so removing the first equal one leaves one
                    // entry for each copy that is still busy.
                    this.rwMissionBattledHeroCardIdList.Remove(tempData.useHeroCardIdList[i]);
                }
            }
        }
        else
        {
            tempData.existTime = b2o.readLong();
            tempData.missionStatus = 2;
        }

        strArr[0] = System.Math.Abs(missionId);
        strArr[1] = isFinished;
        strArr[2] = isSuccess;
        
        // Listeners are keyed by the packet's policyId as a string.
        UIManager.GetInstance().SendNotification(b2o.policyId.ToString(), strArr);
    }

	/// <summary>
	/// 获取赏金任务相关数据
	/// </summary>
	/// <param name="b2o"></param>
	public void getRwMissionDataList(Packet b2o)
    {
        // A full refresh replaces all state, so the leader's reward-mission card list, the
        // missions and both busy lists are cleared before reading.
        Leader.Instance.RewardMissionCardIdList.Clear();
		this.rwMissionDataList.Clear();
		this.rwMissionBattledHeroList.Clear();
        this.rwMissionBattledHeroCardIdList.Clear();
        int ItemCount = b2o.readShort();
        for (int i = 0; i < ItemCount; i++)
        {
            RwMissionData tempData = new  RwMissionData();
            tempData.useHeroIdList = new ArrayList();
            tempData.useHeroIdListTmp = new ArrayList();
            tempData.useHeroCardIdList = new ArrayList();
            tempData.useHeroCardIdListTmp = new ArrayList();
            tempData.useHeroExpPrecent = new ArrayList();
            tempData.iNeedAbilityList = new ArrayList();

            // The read order must match the packet exactly: three bytes, a long only for status 4
            // or 5, the missionId, a hero-count byte, then the optional hero block and the five
            // trailing fields.
            tempData.missionStatus = b2o.readByte();
            tempData.refreshTimes = b2o.readByte();
            tempData.refreshMaxTimes = b2o.readByte();
			if (tempData.missionStatus == 5)
            {
				tempData.existTime = b2o.readLong();
            }else if(tempData.missionStatus == 4){
               tempData.existTime = b2o.readLong();
           }
			
			tempData.missionId = b2o.readInt();
			int heroCount = b2o.readByte();

			tempData.useHeroIdList.Clear();
			tempData.useHeroIdListTmp.Clear();
			tempData.useHeroCardIdList.Clear();
			tempData.useHeroCardIdListTmp.Clear();
			// Placeholder slots let later code assign by slot index; with heroCount 2, the third
			// slot stays string.Empty or 0.
			for (int j = 0; j < RW_MAX_BATTLE_COUNT; j++)
			{
				tempData.useHeroIdList.Add(string.Empty);
				tempData.useHeroIdListTmp.Add(string.Empty);
				tempData.useHeroCardIdList.Add(0);
                tempData.useHeroCardIdListTmp.Add(0);
			}

			if (heroCount > 0)
			{
				// When heroes are out, this existTime replaces any value read for status 4 or 5.
				tempData.existTime = b2o.readLong();
				tempData.successRate = b2o.readInt();
				for (int j = 0; j < heroCount; j++)
				{
					string cardId = b2o.readString();
                    // Each listed hero is registered with Leader and marked busy. Its CardId is
                    // added only when the bag id resolves to an owned card, and useHeroCardIdList
                    // is not filled here.
                    Leader.Instance.AddRewardMissionCard(cardId);
					tempData.useHeroIdList[j] = cardId;
					this.rwMissionBattledHeroList.Add(cardId);
                    RoleCardInfo tempInfo = Leader.Instance.GetCardFromOwnListById(cardId);
                    if (tempInfo != null)
                    {
                        this.rwMissionBattledHeroCardIdList.Add(tempInfo.CardId);
                    }
				}
			}
			tempData.extraAward = b2o.readString();
			tempData.extraAwardCount = b2o.readInt();
            tempData.finish_now_left = b2o.readByte();
            tempData.finish_now_total = b2o.readByte();
            tempData.refresh_diamond = b2o.readByte();
            this.rwMissionDataList.Add(tempData);
        }
        // Sorting reorders the list, so m_selCurDataId refers to positions in the sorted list.
        this.rwMissionDataList.Sort(sortRwMissionCompare);
        UIManager.GetInstance().SendNotification(b2o.policyId.ToString(), null);
    }

}
