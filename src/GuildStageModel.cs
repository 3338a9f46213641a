/*
 * Builds and holds the guild raid layout: stages from GameData tables, each stage holding floors
 * whose boss and minions become RoleCardInfo units with their own HP. AnalysisStageData must run
 * once the challenge progress fields are set, because every other method reads StageData and finds
 * a stage at index StageId - 1. Server replies then go through UpdateBossState or
 * UpdateBossBuffByDeadFloor, which write floor state and HP and then call HandleBossBuff.
 * HandleBossBuff drops buffs whose source floor has died and rebuilds each unit's
 * AttachCommandList. Inspire data is parsed separately and applied to the player's own cards
 * through their OnceCommandList.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using StaticDataManager;

public class GuildStageModel{
	//0 :未开启 1:开启 2:已经攻克
	public const int STATE_UNABLE = 0 ;
	public const int STATE_ENABLE = 1 ;
	public const int STATE_CLEAR = 2 ;
	
	//0空闲 1战斗 2死亡
	public const int STATE_FREE = 0 ;
	public const int STATE_FIGHTING = 1 ;
	public const int STATE_DIE = 2 ;

    /// <summary>
    /// Created on the first GetInstance call and shared after that, so all screens read the same
    /// StageData and progress fields.
    /// </summary>
    private static GuildStageModel _Instance;
    //挑战的总次数，暂时没用
    public int TotalChallengeCount = 0;
	//剩余的次数
	public int RemainChallengeCount = 0;
    //当前的关卡
	public int CurChallengeStageId = 0;
	//当前关卡是否已经完成
	public int CurChallengeIsComplete = 0;
    //当前选择的关卡
    public int CurCheckStageId = 0;
    /// <summary>
    /// Stays null until the first AnalysisStageData call. It then holds one GuildStageData per row
    /// of the stage table, in the table's key order, and lookups take stage N from index N - 1.
    /// </summary>
    public ArrayList StageData = null;
    /// <summary>
    /// A new list replaces this one on every AnalysisInspireData call.
    /// </summary>
    public ArrayList InspireData = null;


    public GuildStageModel()
    {

    }

    public static GuildStageModel GetInstance()
    {
        if (_Instance == null)
        {
            _Instance = new GuildStageModel();
        }
        return _Instance;
    }

    //在有数据返回后，才初始化
    public void InitData()
    {


    }

	//首次解析数据
	public void AnalysisStageData()
	{
		// The first call builds the whole tree. Later calls only recompute StageState from
		// CurChallengeStageId and CurChallengeIsComplete, so floor HP, state and buffs are kept.
		if(StageData == null)
		{
				StageData = new ArrayList();
				//多层
                
                CardPropertyItem cardPropertyItem = null;
		        RoleCardInfo info = null;
                CardBornItem cardBornItem = null;
				GuildStageData stageData = null;
				GuildStageItem stageItem = null;
				GuildStageDetailItem bossStageItem = null;
				GuildMonsterItem bossItem = null;
				GuildBossData bossData = null;
				List<string> parseString = null;
				
				LuaDictionary guildStageDictionary = GameData.Instance.GuildStageDictionary;
				LuaDictionary guildStageDetailDictionary = GameData.Instance.GuildStageDetailDictionary;
			
				foreach(int stageKey in guildStageDictionary.Keys)
				{
                    stageItem = guildStageDictionary[stageKey] as GuildStageItem;
                    //GuildStageData
                    stageData = new GuildStageData();
                    stageData.StageId = stageKey;
                    stageData.StageName = stageItem.StageName;
                    stageData.UIPicId = stageItem.UIPicId;
                    stageData.UIBigPicId = stageItem.BigPicId;
					
					// Progress rule, for example with CurChallengeStageId 3: stages 1 and 2 are
					// STATE_CLEAR, stage 3 is STATE_ENABLE (or STATE_CLEAR when
					// CurChallengeIsComplete is 1), and stage 4 and later are STATE_UNABLE.
					if(CurChallengeStageId == stageKey)
					{
						stageData.StageState =  STATE_ENABLE ;
						if (CurChallengeIsComplete == 1) 
						{
							stageData.StageState = STATE_CLEAR ;
						}
					}
					else if(stageKey < CurChallengeStageId)
					{
						stageData.StageState = STATE_CLEAR ;
					}
					else 
					{
						stageData.StageState = STATE_UNABLE ;
					}
				

                    stageData.BossStageList = new ArrayList();   

                    //GuildBossData
                    List<int> bossIdList = SwitchUtil.Split2Int(stageItem.StageList,',');
					
                    // StageList is a comma-separated list of floor ids, and each one is a key into
                    // GuildStageDetailDictionary. Display data follows the chain floor, then guild
                    // monster, then card born record, then card info.
                    foreach (int id in bossIdList)
                    {
                        bossStageItem = guildStageDetailDictionary[id] as GuildStageDetailItem;
                        //每个boss的数据
                        bossData = new GuildBossData();
                        bossData.FloorId = id;
                        bossData.RemainReliveTime = 0;
                        bossData.BossId = bossStageItem.BossId;

                        bossItem = GameData.Instance.GuildMonsterDictionary[bossData.BossId] as GuildMonsterItem;

                        bossData.MonsterId = bossItem.MonsterId;

                        cardBornItem = GameData.Instance.CardBornDictionary[bossItem.MonsterId] as CardBornItem;
                        cardPropertyItem = GameData.Instance.CardInfoDictionary[cardBornItem.CardId] as CardPropertyItem;
                        
                        bossData.ModelName = cardPropertyItem.CardName;
                        bossData.ModelResName = cardPropertyItem.ResName;
                        bossData.HeadIcon = cardPropertyItem.CardItemIcon;
                        bossData.ModelLevel = cardBornItem.Level;

                        parseString = SwitchUtil.Split2String(bossStageItem.UIPosition, ',');
                        // UIPosition holds "x,y" and gets z 0. UIScale takes the same form but
                        // gets z 1, so the scale is never flat on z.
                        bossData.UIPosition = new Vector3(float.Parse(parseString[0]), float.Parse(parseString[1]), 0);
                        parseString = SwitchUtil.Split2String(bossStageItem.UIScale, ',');
                        bossData.UIScale = new Vector3(float.Parse(parseString[0]), float.Parse(parseString[1]), 1);

                        // The string "0" means the floor has no arrow, and the three arrow vectors
                        // then keep their default of zero. ArrowRotation alone needs three
                        // components.
                        if (!bossStageItem.ArrowPosition.Equals("0"))
                        {
                            parseString = SwitchUtil.Split2String(bossStageItem.ArrowPosition, ',');
                            bossData.ArrowPosition = new Vector3(float.Parse(parseString[0]), float.Parse(parseString[1]), 0);
                            parseString = SwitchUtil.Split2String(bossStageItem.ArrowRotation, ',');
                            bossData.ArrowRotation = new Vector3(float.Parse(parseString[0]), float.Parse(parseString[1]), float.Parse(parseString[2]));
                            parseString = SwitchUtil.Split2String(bossStageItem.ArrowScale, ',');
                            bossData.ArrowScale = new Vector3(float.Parse(parseString[0]), float.Parse(parseString[1]), 0);
                        }


                        bossData.MonsterIdList = new ArrayList(SwitchUtil.Split2Int(bossStageItem.MonsterList, ','));
                        // The boss goes first, so for a MonsterList of "21,22" the list becomes
                        // [BossId, 21, 22]. Positions must give one entry per element of this
                        // list, in the same order.
                        bossData.MonsterIdList.Insert(0, bossStageItem.BossId);

                        bossData.IsLast = bossStageItem.IsLastFloor;

                        bossData.MonsterHpDic = new LuaDictionary();

                        List<string> monsterPosition = SwitchUtil.Split2String(bossStageItem.Positions, ',');
                        int index = 0;
                        foreach (int guildMonsterId in bossData.MonsterIdList)
                        {
                            bossItem = GameData.Instance.GuildMonsterDictionary[guildMonsterId] as GuildMonsterItem;

                            cardBornItem = GameData.Instance.CardBornDictionary[bossItem.MonsterId] as CardBornItem;
                            // A minion with no card born record is logged and left out, so
                            // MonsterHpDic has no entry for its id.
                            if (cardBornItem == null)
                            {
                                Debug.LogError("找不到怪物ID:" + bossItem.MonsterId);
                                index++;
                                continue;
                            }
                            info = Leader.Instance.GetCardById(cardBornItem.CardId, cardBornItem.Level, cardBornItem.StarLevel, cardBornItem.Quality, string.Empty);
                            info.Position = byte.Parse(monsterPosition[index]);
                            // CardSignId keeps the guild monster id. HandleBossBuff compares it
                            // with BossId to find the boss unit.
                            info.CardSignId = guildMonsterId;
                            info._FightValue = bossItem.FightValue;
                            // Keyed by guild monster id, which is the same id the server's "hps"
                            // entries use in UpdateBossState.
                            bossData.MonsterHpDic[guildMonsterId] = info;
                            index++;
                        }
                        stageData.BossStageList.Add(bossData);
                    }
					
					StageData.Add(stageData);
				}
		}
		else
		{
			// Same progress rule as in the build branch, applied to the stages that are already
			// built.
			foreach(GuildStageData stageData in StageData)
			{
				if(CurChallengeStageId == stageData.StageId)
				{
					stageData.StageState =  STATE_ENABLE ;
					if (CurChallengeIsComplete == 1) 
					{
						stageData.StageState = STATE_CLEAR ;
					}
				}
				else if(stageData.StageId < CurChallengeStageId)
				{
					stageData.StageState = STATE_CLEAR ;
				}
				else 
				{
					stageData.StageState = STATE_UNABLE ;
				}
			}
		}

	}
	//boss有死亡的，设置boss状态
	public void UpdateBossState(Hashtable Data)
	{
        // Each floor entry is expected to carry id, state, reliveTime and a list "hps" of {id,
        // hp}. Any floor id that is not in the current stage gives a null boss here.
        ArrayList Floors = Data["floors"] as ArrayList;
        GuildStageData curStageInfo = StageData[CurCheckStageId - 1] as GuildStageData;

		ArrayList Monsters = curStageInfo.BossStageList;
		// Buffs are rebuilt from nothing on every update. Without this clear, each call would add
		// the same source floor to FloorIdList again.
		curStageInfo.ClearBuffs();
		
		GuildBossData guildBossData = null;
		GuildStageDetailItem guildStageDetailItem = null;

		foreach(Hashtable Floor in Floors)
		{
			int id = int.Parse(Floor["id"].ToString());
			guildBossData = GetGuildBossDataByFloorID(CurCheckStageId, id);
			int state = int.Parse(Floor["state"].ToString());
			int reliveTime = int.Parse(Floor["reliveTime"].ToString());
			guildBossData.State = state;
			guildBossData.RemainReliveTime = reliveTime;
			//hps
			ArrayList hps = Floor["hps"] as ArrayList;
			// Writes the server HP into the unit's CUR_HP, keyed by guild monster id. An id
			// missing from MonsterHpDic leaves info null.
			foreach(Hashtable hpInfo in hps)
			{
				int monsterID = int.Parse(hpInfo["id"].ToString());
				int monsterHp = int.Parse(hpInfo["hp"].ToString());
				RoleCardInfo info = guildBossData.MonsterHpDic[monsterID] as RoleCardInfo;
				info.SetProperty(UnitPropType.CUR_HP,monsterHp);
			}
			
			//buff,注意这里要先去客居floorID，因为死亡的boss下也有floor的数据体现
			guildStageDetailItem = GameData.Instance.GuildStageDetailDictionary[id] as GuildStageDetailItem;
			// ToBuff takes the form "targetFloor:buffId" with entries joined by "#". Entries that
			// are "0" or empty are skipped. For example, floor 7 with "5:101#6:101" gives buff 101
			// to floors 5 and 6, and each of them records 7 as a source.
			List<string> ToBuff = SwitchUtil.Split2String(guildStageDetailItem.ToBuff,'#');
			foreach(string tobuff in ToBuff)
			{
				if(tobuff.Equals("0") || tobuff.Equals(string.Empty))
				{
					continue;
				}
				List<int> parseString = SwitchUtil.Split2Int(tobuff,':');
				int floorID = parseString[0];
				int buffID = parseString[1];
                
				GuildBossData guildBossBased = GetGuildBossDataByFloorID(CurCheckStageId, floorID);
				
				// The same buff from several source floors is merged into one BuffData whose
				// FloorIdList lists every source.
				if(!guildBossBased.BuffData.ContainsKey(buffID))
				{
					BuffData buffData = new BuffData();
					buffData.BuffId = buffID;
					buffData.FloorIdList = new List<int>();
					buffData.FloorIdList.Add(id);
					guildBossBased.BuffData.Add(buffID,buffData);
				}
				else
				{
					(guildBossBased.BuffData[buffID] as BuffData).FloorIdList.Add(id);
				}
			}
		}
		
		// Runs only after every floor's state has been written, so removal checks the final states
		// of all source floors.
		foreach(GuildBossData bossData in curStageInfo.BossStageList)
		{
			HandleBossBuff(CurCheckStageId,bossData.FloorId);
		}
	}
	//处理BUFF，移除死亡区域的BUFF，检查每个怪的属性
	public void HandleBossBuff(int StageId, int FloorId)
	{
        GuildStageData curStageInfo = StageData[StageId - 1] as GuildStageData;
        GuildBossData currentBossData = GetGuildBossDataByFloorID(StageId, FloorId);
		
		LuaDictionary buffData = currentBossData.BuffData;
        // Buff ids are gathered first and removed after the loop, so the dictionary is never
        // changed while its Values are being enumerated.
        List<int> removedBuffIds = new List<int>();
		//初始化buff列表，移除区域的，和区域对应的上下区域为死亡，同时该区域是死亡状态的
		foreach(BuffData bufData in buffData.Values)
		{
			// A buff goes as soon as any of its source floors has state 2 (STATE_DIE), whether it
			// has one source or many. For example, buff 101 from floors 5 and 6 is removed once
			// floor 6 dies.
			if(bufData.FloorIdList.Count > 1)
			{
                foreach(int tempFloorId in bufData.FloorIdList)
				{
					GuildBossData buffFloor = GetGuildBossDataByFloorID(StageId,tempFloorId);
					if(buffFloor.State == STATE_DIE)
					{
                        removedBuffIds.Add(bufData.BuffId);
                        break;
					}
				}
			}
			else
			{
                GuildBossData buffFloor = GetGuildBossDataByFloorID(StageId, bufData.FloorIdList[0]);
				if(buffFloor.State == STATE_DIE)
				{
                    removedBuffIds.Add(bufData.BuffId);
				}
			}
		}

        foreach (int buffId in removedBuffIds)
        {
            buffData.Remove(buffId);
        }

		
		//同步buff
		LuaDictionary monsterHpDic = currentBossData.MonsterHpDic;
		BuffInfoItem buffInfoItem = null;
		GuildMonsterItem monsterItem = null;

		// Every unit's AttachCommandList is cleared and rebuilt. First come the commands for the
		// monster's own SelfTakeBuffId, where 0 means none. Then, for the boss unit only, come the
		// commands of every buff that remains.
		foreach(int id in monsterHpDic.Keys)
		{
			RoleCardInfo info = monsterHpDic[id] as RoleCardInfo;
			info.AttachCommandList.Clear();
			//首先为自身BUFF
			monsterItem = GameData.Instance.GuildMonsterDictionary[id] as GuildMonsterItem;
			
			if(monsterItem.SelfTakeBuffId != 0)
			{
				buffInfoItem = GameData.Instance.BuffDictionary[monsterItem.SelfTakeBuffId];
				List<BaseCommand> commandList = CommandLibrary.GetIntance().GetCommand(buffInfoItem.OPId);
				info.AttachCommandList.AddRange(commandList);
			}
			//为boss试用buff
			if(currentBossData.BossId == info.CardSignId)
			{
				// Only the unit whose CardSignId equals BossId, the one placed first in
				// MonsterIdList, gets the floor buffs.
				foreach(BuffData buffInfo in currentBossData.BuffData.Values)
				{
					buffInfoItem = GameData.Instance.BuffDictionary[buffInfo.BuffId];
					List<BaseCommand> commandList = CommandLibrary.GetIntance().GetCommand(buffInfoItem.OPId);
					info.AttachCommandList.AddRange(commandList);
				}
			}
			
		}
	}
	//更新boss死亡相关区域状态,这个是因为服务端给出的数据不完整，只能通过deadfloor去修改floor的状态
	public void UpdateBossBuffByDeadFloor(int StageId,ArrayList DeadFloors)
	{
        // DeadFloors holds floor ids. ArrayList.Contains uses Equals, so they must be boxed ints
        // to match FloorId.
        GuildStageData curStageInfo = StageData[StageId - 1] as GuildStageData;

		foreach(GuildBossData bossData in curStageInfo.BossStageList)
		{
			// This step only marks floors dead and never brings one back. Revival comes from
			// UpdateBossState.
			if(bossData.State != STATE_DIE && DeadFloors.Contains (bossData.FloorId))
			{
				bossData.State = STATE_DIE;
			}
		}
		//处理BUFF
		foreach(GuildBossData bossData in curStageInfo.BossStageList)
		{
			// Buff handling runs again for every floor after all the death flags are set.
			HandleBossBuff(StageId,bossData.FloorId);
		}
	}
	//获得对应boss的buff列表
	public LuaDictionary GetBuffListOfFloor(int StageId,int FloorId)
	{
		// Returns the live BuffData dictionary, keyed by buff id, or null when the floor is not in
		// the stage.
		GuildBossData guildBossData = GetGuildBossDataByFloorID(StageId, FloorId);
		if(guildBossData != null)
		{
			return guildBossData.BuffData;
		}
		return null;
    }
	//处理鼓舞
	public void HandleOwnTeamInspireBuff(ArrayList Buffs)
	{
		
		// For each card in the leader's list, OnceCommandList is cleared and then filled with the
		// commands of every inspire id in Buffs. An empty Buffs therefore clears all inspire
		// effects.
		ArrayList cardList = Leader.Instance.CardList;
		LuaDictionary guildInspireDictionary = GameData.Instance.GuildInspireDictionary;
		foreach(RoleCardInfo info in cardList)
		{
			info.OnceCommandList.Clear();
			foreach(object buffInfo in Buffs)
			{
				// The element of Buffs is used as the key just as it is, so its type must match
				// the keys of GuildInspireDictionary.
				GuildInspireItem guildInspireItem = guildInspireDictionary[buffInfo] as GuildInspireItem;
                List<BaseCommand> commandList = CommandLibrary.GetIntance().GetCommand(guildInspireItem.OperationId);
				info.OnceCommandList.AddRange(commandList);
			}
		}
	}

    /// <summary>
    /// A linear search of the stage's floors. It returns null when no floor matches, while a
    /// StageId outside 1..StageData.Count fails at the ArrayList index.
    /// </summary>
    public GuildBossData GetGuildBossDataByFloorID(int StageId, int Floor)
	{
        GuildStageData curStageInfo = StageData[StageId - 1] as GuildStageData;

        foreach (GuildBossData bossData in curStageInfo.BossStageList)
        {
			if(bossData.FloorId == Floor)
            {
				return bossData;
            }
        }
        return null;
    }

	//解析鼓舞数据
	public void AnalysisInspireData(Hashtable Data)
	{

		// Expects "buffTimes" as a list of {id, leftTime}. Each id must exist in
		// GuildInspireDictionary.
		ArrayList buffTimes = Data["buffTimes"] as ArrayList;

        InspireData = new ArrayList();
		InspireBuffData inspireBuffData = null;
        GuildInspireItem guildInspireItem = null;
		LuaDictionary guildInspireDictionary = GameData.Instance.GuildInspireDictionary;
		foreach(Hashtable buffTimesInfo in buffTimes)
		{
			int id = int.Parse (buffTimesInfo["id"].ToString());
			//暂时不处理鼓舞次数
			int leftTime = int.Parse(buffTimesInfo["leftTime"].ToString());

			guildInspireItem = guildInspireDictionary[id] as GuildInspireItem;

			inspireBuffData = new InspireBuffData();
			inspireBuffData.InspireId = id;
			inspireBuffData.RemainTime = leftTime;
			// InspireCount always starts at 0, and Cmd copies the inspire row's OperationId.
			inspireBuffData.InspireCount = 0;
			inspireBuffData.Cmd = guildInspireItem.OperationId;
			InspireData.Add(inspireBuffData);
		}

	}

    /// <summary>
    /// A stage's display data, progress state and ordered floors.
    /// </summary>
    public class GuildStageData
    {
        public int StageId;
        public string StageName;

        public int UIPicId;
        public int UIBigPicId;

        /// <summary>
        /// Takes STATE_UNABLE, STATE_ENABLE or STATE_CLEAR.
        /// </summary>
        public int StageState;//状态0 未激活 1 激活 2 显示已攻识
        //中有若干个boss关
        public ArrayList BossStageList;

        public GuildStageData()
        {

        }
		//清除所有的buff
		public void ClearBuffs()
		{
			// Empties the buffs of every floor in place, leaving HP and state as they are.
			foreach(GuildBossData bossStageData in BossStageList)
			{
				bossStageData.BuffData.Clear();
			}
		}

    }

    //boss 是一个多人的抽象
    public class GuildBossData
    {
        /// <summary>
        /// A floor key in GuildStageDetailDictionary, also used as the lookup key by
        /// GetGuildBossDataByFloorID.
        /// </summary>
        public int FloorId;
        //每个关卡的血量和属性数据
        public LuaDictionary MonsterHpDic;
        /// <summary>
        /// Filled from the server's reliveTime and set to 0 at build time.
        /// </summary>
        public float RemainReliveTime;
        public int BossId;
        public int MonsterId;
        public string ModelName;
        public string ModelResName;
        public int HeadIcon;
        public int ModelLevel;
        public ArrayList MonsterIdList;//boss底下的小兵s
        public Vector3 UIPosition;
        public Vector3 UIScale;
        public Vector3 ArrowPosition;
        public Vector3 ArrowRotation;
        public Vector3 ArrowScale;
        public bool IsLast;

        /// <summary>
        /// Takes STATE_FREE, STATE_FIGHTING or STATE_DIE.
        /// </summary>
        public int State;
        /// <summary>
        /// Made at construction, so it is never null. It maps a buff id to a BuffData.
        /// </summary>
        public LuaDictionary BuffData = new LuaDictionary();

        public GuildBossData()
        {

        }

        //获得存活的怪
        public ArrayList GetLiveMonster()
        {
            // A unit counts as alive when CUR_HP is anything but 0, so an unset value of -1 counts
            // as alive. Each unit found alive is also logged.
            ArrayList returnMonster = new ArrayList();
            foreach (RoleCardInfo info in MonsterHpDic.Values)
            {
                float curHp = info.GetProperty(UnitPropType.CUR_HP);
                if (curHp != 0)
                {
                    Debug.Log("Info.CardName:" + info.CardName);
                    returnMonster.Add(info);
                }
            }

            return returnMonster;
        }

        //获得存活小兵的战斗力总和
        public int GetLiveMonsterFightVal()
        {
            // Uses the same alive test as GetLiveMonster and sums the FightValue of each living
            // unit from the guild monster table.
            int fightVal = 0;
            foreach (RoleCardInfo info in MonsterHpDic.Values)
            {
                float curHp = info.GetProperty(UnitPropType.CUR_HP);
                if (curHp != 0)
                {
                    fightVal += info._FightValue;
                }
            }

            return fightVal;
        }

        //获得血量百分比
        public Hashtable GetHpPercent()
        {
            float maxHp = 0;
            float currentHp = 0;
            foreach (RoleCardInfo info in MonsterHpDic.Values)
            {
                // An HP of -1 is counted as full. For example, two units with 100 max each, one at
                // -1 and one at 30, give 130 / 200 = 0.65.
                float tempCurHp = info.GetProperty(UnitPropType.CUR_HP);
                float tempMaxHp = info.GetProperty(UnitPropType.HP_MAX);
                if (tempCurHp == -1)
                {
                    tempCurHp = tempMaxHp;//本地为-1的时候
                }
                currentHp += tempCurHp;
                maxHp += tempMaxHp;
            }

            float per = currentHp / maxHp;
            // The text is rounded to whole percent, so 0.65 becomes "65%". The Hashtable holds
            // both "Per" and "PerString".
            string perString = Mathf.RoundToInt(per * 100) + "%";
            Hashtable hp = new Hashtable();
            hp["Per"] = per;
            hp["PerString"] = perString;
            return hp;
        }
    }

    /// <summary>
    /// Inspire state for one inspire id: its remaining time and the command id to apply.
    /// </summary>
    public class InspireBuffData
    {
        public int InspireId;
        public int InspireCount;
        public int RemainTime;
        public int Cmd;
        public InspireBuffData()
        {

        }
    }

	/// <summary>
	/// A buff on a target floor, with the source floors whose death removes it.
	/// </summary>
	public class BuffData{
		public List<int> FloorIdList;
		public int BuffId;
		public BuffData()
		{

		}
	}
}
