/*
 * Keeps one shared player profile that every screen reaches through the lazily created Instance.
 * Owned heroes are indexed twice, by bag id string in OwnCardList and grouped by template CardId
 * in OwnCardListOfCardId. Most queries filter OwnCardList against the lineup (CardList) and the
 * support list (AssistantGroupCardIdList), then sort a copy with one of the Comparison methods
 * below. RoleSlotDict maps slot numbers to RoleSlotInfo and is used for slot lookups, equipment
 * checks and outgoing messages. Each message is an object array of {value, type name} pairs passed
 * to UIManager under id "40", and the hero stat string it carries uses the same "key=value#"
 * layout that DecodeCardData parses.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
public class Leader
{
	/// <summary>
	/// Backing field for Instance; stays null until the first Instance read creates it.
	/// </summary>
	private static Leader _Instance = null;
	public int Level;
	public string PlayerName;			//!< 用户昵称
	public long PlayerId;				//!< 用户ID
	public int LoginId;				//!< 登陆ID
	public int Coin;					//!< 金币
	public int CurExp;				//!< 经验
	public int MaxExp;				//!< 经验
	public int Diamond;				//!< 钻石
	public int AthleticsScore;		//!< 竞技场积分
	public int XiLianStone;			//!< 洗练石
	public int PowerValue;			//!< 精力
	public int MaxPower;			//!< 精力
	public int HasBuyPowerCount;	//!< 已购买精力
	public int OwnSkillPoint;		//!< SP
	public int MaxSkillPoint;		//!< SP
	public int VIPLevel;			//!< VIP
	public int SearchPoint;			//!< 探索值
	public int Avartor;				//!< 大图ID
	public int AvartorFrame;		//!< 头像框
	public int FightValue;          //!< 战斗力
	public int PreFightVal;			//!< 之前战斗力
	public string GuildName;				//!< 公会名称
	public ArrayList FightCardIdList = new ArrayList();		//!< 当前战斗中的英雄ID
	/// <summary>
	/// Holds RoleCardInfo objects rather than ids, and membership tests use ArrayList.Contains, so
	/// the same object has to be put in and looked up.
	/// </summary>
	public ArrayList CardList = new ArrayList();		//!< 当前战斗中的英雄ID,只是拿来存一下显示在编队界面的英雄
	/// <summary>
	/// Keyed by the string from RoleCardInfo.GetCardBagIdToString(); each value is the RoleCardInfo
	/// itself.
	/// </summary>
	public LuaDictionary OwnCardList = new LuaDictionary();	//!< 当前拥有的所有卡牌
	/// <summary>
	/// Keyed by template CardId; each value is an ArrayList of every owned card of that template.
	/// AddRoleCard and DeleteCardByCardSignId keep it in step with OwnCardList.
	/// </summary>
	public LuaDictionary OwnCardListOfCardId = new LuaDictionary();  
	
	/// <summary>
	/// Searched by GetCardInfoFromAllHero; Clear re-initialises each entry through InitData instead
	/// of emptying the list.
	/// </summary>
	public ArrayList AllHeroList = new ArrayList(); 	//!< 服务器传过来的所有卡牌
	public ArrayList EnemyList = new ArrayList();		//!< 当前战斗中的敌人
	
	//! 用于背包中装备的存储
	public LuaDictionary AllEquipData = new LuaDictionary ();
	//    <英雄id， List<equip>>
	private LuaDictionary RoleEquipDic = new LuaDictionary ();
	
	//! 编队槽
	public LuaDictionary RoleSlotDict = new LuaDictionary();
	
	//! 助战相关数据
	public LuaDictionary mAssistantGroupDict = new LuaDictionary();
	/// <summary>
	/// Holds RoleCardInfo objects, the same way CardList does; the filters below compare its
	/// entries both by object and by CardId.
	/// </summary>
	public ArrayList AssistantGroupCardIdList = new ArrayList();
	/// <summary>
	/// Rebuilt from scratch by RefreshAssistantGroupBuff, keyed by AssistantGroupInfo.CardId with
	/// the assistanceGroup config property as value.
	/// </summary>
	public Dictionary<long, int> AssistantGroupBuffAddDic = new Dictionary<long, int>();	//!< 武将ID 对应 所获得的属性加成,用于生成RoleCardInfo
	
	/// <summary>
	/// Used as a set of CardIds; the stored value is always 1.
	/// </summary>
	private LuaDictionary NewHeroDic = new LuaDictionary();		//!< 获得的所有新英雄
	
	/// <summary>
	/// Stores CardSignId strings with no duplicates; ArrayList.Contains compares strings by value.
	/// </summary>
	public ArrayList RewardMissionCardIdList = new ArrayList();  //!<存储有异常奖励任务卡牌的列表
	
	//! 在数据中没有初始化这个值
	public int[] PositionToAttach = new int[]{300, 300, 300,		//!< 编队时改变的位置id
	301, 301, 301,
	302, 302, 302};
	/// <summary>
	/// 炼体操作List
	/// </summary>
	/// <value>例如：first,第一步点击迷宫，second，点击奇遇piazza，third
	/// 图片点击轻功壹（得到奖励）
	/// </value>
	public List<int> MazeOperationList = new List<int>();
	
	public int MaxFightLimit = 7000000;
	
	public Leader()
	{
		
	}
	
	/// <summary>
	/// Created on the first get and reused afterwards; Clear empties its data but keeps this same
	/// object.
	/// </summary>
	public static Leader Instance
	{
		get
		{
			if (_Instance == null)
			{
				_Instance = new Leader();
			}
			return _Instance;
		}
	}
	
	/// <summary>
	/// Empties the hero, equipment, slot and new-flag collections. Scalar fields such as Level or
	/// Coin, RewardMissionCardIdList and mAssistantGroupDict are left as they are.
	/// </summary>
	public void Clear()
	{
		FightCardIdList.Clear();
		this.CardList.Clear();
		OwnCardList.Clear();
		OwnCardListOfCardId.Clear();
		EnemyList.Clear();
		AssistantGroupCardIdList.Clear ();
		AssistantGroupBuffAddDic.Clear();
		NewHeroDic.Clear ();
		RoleSlotDict.Clear();
		RoleEquipDic.Clear ();
		AllEquipData.Clear ();
		MazeOperationList.Clear();
		// AllHeroList keeps its entries; each one is only reset through InitData.
		foreach (RoleCardInfo card in AllHeroList)
		{
			card.InitData();
		}
	}
	
	//! 判断是否是新获得的英雄
	public bool IsNewHero(int CardId)
	{
		if (NewHeroDic.ContainsKey(CardId))
		{
			return true;
		}
		return false;
	}
	
	//! 清除指定Id的NewFlag
	public void ClearNewhero(int CardId)
	{
		if (NewHeroDic.ContainsKey(CardId))
		{
			NewHeroDic.Remove(CardId);
		}
	}
	
	//! 页面打开报此标记
	public void AddNewHero(int CardId)
	{
		if (!NewHeroDic.ContainsKey(CardId))
		{
			NewHeroDic.Add(CardId, 1);
		}
	}	
	
	//! 得到下一个新英雄的Id
	public int GetNextNewHeroId()
	{
		// Returns the first key in dictionary enumeration order without removing it, or 0 when
		// there are no new heroes.
		int CardId = 0; 
		foreach (int id in NewHeroDic.Keys)
		{
			CardId = id;
			break;
		}
		return CardId;
		
	}
	
	//! 得到新英雄的Id
	public int GetLastNewHeroId()
	{
		// Walks all keys so the last enumerated one wins, then clears every new flag; a second
		// call therefore returns 0.
		int CardId = 0; 
		foreach (int id in NewHeroDic.Keys)
		{
			CardId = id;
		}
		NewHeroDic.Clear ();
		return CardId;
	}	
	
	//! 添加可领取任务卡牌
	public void AddRewardMissionCard(string CardSignId)
	{
		if (!RewardMissionCardIdList.Contains(CardSignId))
		{
			RewardMissionCardIdList.Add(CardSignId);
		}
	}
	
	//! 删除任务可领取精彩
	public void DeleteRewardMissionCard(string CardSignId)
	{
		if (RewardMissionCardIdList.Contains(CardSignId))
		{
			RewardMissionCardIdList.Remove(CardSignId);
		}
	}
	
	public void DeleteCardByCardSignId(string CardSignId)
	{
		// Only the two owned-card indexes are touched; CardList and the support list keep any
		// reference they hold to this card.
		if (OwnCardList.ContainsKey(CardSignId))
		{
			RoleCardInfo card = OwnCardList[CardSignId] as RoleCardInfo;
			if (OwnCardListOfCardId.ContainsKey(card.CardId))
			{
				ArrayList card_list = OwnCardListOfCardId[card.CardId] as ArrayList;
				// The CardId group is kept even when this removal leaves it empty.
				card_list.Remove(card);
			}
			OwnCardList.Remove(CardSignId);
		}
	}
	
	//! 按英雄Id排序将英雄存储的结构中
	public void AddRoleCard(RoleCardInfo Card)
	{
		// With a duplicate bag id the card already stored stays in OwnCardList, while the
		// per-CardId group still gets the new object appended.
		if (!OwnCardList.ContainsKey(Card.GetCardBagIdToString()))
		{
			OwnCardList.Add(Card.GetCardBagIdToString(), Card);
		}
		
		if (!OwnCardListOfCardId.ContainsKey(Card.CardId))
		{
			OwnCardListOfCardId[Card.CardId] = new ArrayList();
		}
		(OwnCardListOfCardId[Card.CardId] as ArrayList).Add(Card);
	}
	
	//! 获得拥有的卡牌
	public List<RoleCardInfo> GetOwnCardList()
	{
		// Unsorted snapshot whose order follows dictionary enumeration; changing the returned list
		// does not change OwnCardList.
		RoleCardInfo[] Roles = new RoleCardInfo[OwnCardList.Count];
		OwnCardList.Values.CopyTo(Roles, 0);
		
		List<RoleCardInfo> returnValue = new List<RoleCardInfo>(Roles);
		return returnValue;
	}
	
	
	//! 获得指定英雄数据,在编队,助战浮动界面的英雄列表	
	public List<RoleCardInfo> GetHerosExpandAssistanceAndFighter(bool IsSort = false)
	{
		
		// Drops lineup and support cards by object, and also any card whose CardId matches one of
		// them, so no second copy of a hero already in use can be offered. With IsSort the order
		// is star, quality and level descending, then CardId ascending.
		List<RoleCardInfo> heroList = new List<RoleCardInfo>();
		
		foreach (RoleCardInfo rc in Leader.Instance.OwnCardList.Values)
		{
			if (!Leader.Instance.CardList.Contains(rc)
			    && !Leader.Instance.AssistantGroupCardIdList.Contains(rc)
			    && !ifSameNameAsAssistanceCards(rc)
			    && !ifSameNameAsLineUpCards(rc)
			    )
			{
				heroList.Add(rc);
			}
		}
		if (IsSort)
		{
			heroList.Sort(new System.Comparison<RoleCardInfo>(this.SortRoleCardInfoByProperty));
		}
		return heroList;
	}
	
	//! 判断是否与助战中的重名
	public bool ifSameNameAsAssistanceCards(RoleCardInfo card)
	{
		// Matching is by template CardId alone; the method returns true on the first hit,
		// otherwise false.
		bool flage = false;
		foreach (RoleCardInfo rc in Leader.Instance.AssistantGroupCardIdList)
		{
			if (card.CardId == rc.CardId)
			{
				return true;
			}
		}
		return flage;
	}
	
	//! 获得指定英雄数据,在编队,助战浮动界面的英雄列表	
	public List<RoleCardInfo> GetHerosExpandAssistanceAndFighterCanSameName(bool IsSort = false)
	{
		
		// Excludes only the exact lineup and support objects, so other copies of the same template
		// stay in the result.
		List<RoleCardInfo> heroList = new List<RoleCardInfo>();
		foreach (RoleCardInfo rc in Leader.Instance.OwnCardList.Values)
		{
			if (!Leader.Instance.CardList.Contains(rc)
			    && !Leader.Instance.AssistantGroupCardIdList.Contains(rc)
			    )
			{
				heroList.Add(rc);
			}
		}
		
		if (IsSort)
		{
			heroList.Sort(new System.Comparison<RoleCardInfo>(this.SortRoleCardInfoByProperty));
		}
		return heroList;
	}	
	
	
	//! 获得可以编队的英雄信息
	public List<RoleCardInfo> GetCanFightCardList()
	{
		// Drops lineup cards by object and any card sharing a CardId with a support card, so spare
		// copies of lineup heroes stay selectable. The result is always sorted in the update-level
		// order.
		List<RoleCardInfo> returnValue = new List<RoleCardInfo>();
		foreach (RoleCardInfo card in Leader.Instance.OwnCardList.Values)
		{
			bool add = true;
			if (this.CardList.Contains(card))
			{
				add = false;
			}
			foreach (RoleCardInfo rc in Leader.Instance.AssistantGroupCardIdList)
			{
				if (rc.CardId == card.CardId)
				{
					add = false;
					break;
				}
			}
			if (add)
			{
				returnValue.Add(card);
			}
		}
		returnValue.Sort (new System.Comparison<RoleCardInfo> (this.SortRoleCardInfoByUpdateLevel));
		return returnValue;
	}
	
	//! 判断是否与阵容中的重名
	public bool ifSameNameAsLineUpCards(RoleCardInfo card)
	{
		bool flage = false;
		foreach (RoleCardInfo rc in Leader.Instance.CardList)
		{
			if (card.CardId == rc.CardId)
			{
				return true;
			}
		}
		return flage;
	}	
	//! 获得是否有战斗英雄可升级	
	public bool GetIsHasAssistantCanUp()
	{
		// Looks for a support slot that is unlocked (If_unlock == 1) yet empty (CardId < 1).
		// Example: one such slot and three free candidate heroes gives true; the same slot with no
		// candidates gives false.
		bool isHasAssistant = false;
		foreach (AssistantGroupInfo info in mAssistantGroupDict.Values)
		{
			if (info.If_unlock == 1 && info.CardId < 1)
			{
				isHasAssistant = true;
				break;
			}
		}
		int count = GetHerosExpandAssistanceAndFighter(false).Count;
		//! 可被选择改位列英雄数量大于0
		
		if (isHasAssistant && count > 0)
		{
			return true;
		}
		return false;
	}
	
	//! 刷新助战群全建刷
	public void RefreshAssistantGroupBuff()
	{
		// Entries are keyed by CardId, so two occupied slots holding the same CardId would make
		// Dictionary.Add throw.
		AssistantGroupBuffAddDic.Clear ();
		foreach (AssistantGroupInfo info in mAssistantGroupDict.Values)
		{
			if (info.CardId > 0)
			{
				LuaDictionary list= GameData.Instance.assistanceGroupDictionary;
				// Config rows are looked up at SlotNum + 1, so slot 0 reads entry 1 and slot 2
				// reads entry 3.
				assistanceGroup configItem = list[info.SlotNum+1] as assistanceGroup;
				AssistantGroupBuffAddDic.Add(info.CardId, configItem.property);
			}
		}
		
		// Runs only after the buff map has been rebuilt, and updates lineup cards only.
		RefreshFightCardFightVal();
	}
	
	//! 更新一下编队中的武将属性
	public void RefreshFightCardFightVal()
	{
		// Covers only CardList; RefreshAllRoleProperty is the variant that covers every owned
		// card.
		foreach (RoleCardInfo Card in this.CardList)
		{
			Card.RefreshPropertyValue();
		}
	}
	
	public void SetEquipToRole(int CardId, EquipInfo Equip)
	{
		// Appends without a duplicate check, so setting the same equip twice lists it twice.
		if (!RoleEquipDic.ContainsKey(CardId))
		{
			RoleEquipDic[CardId] = new ArrayList();
		}
		(RoleEquipDic[CardId] as ArrayList).Add(Equip);
	}
	
	public void InitRoleEquip()
	{
		// Keeps every key and its ArrayList object and only empties the lists, so GetEquipList
		// afterwards returns an empty stored list.
		foreach (ArrayList Equips in RoleEquipDic.Values)
		{
			Equips.Clear();
		}
	}	
	
	//! 返回当前以装备的道具
	public ArrayList GetEquipList(int CardId)
	{
		// Returns the stored ArrayList itself when one exists, so a caller's changes alter
		// RoleEquipDic; otherwise it returns a fresh empty list.
		ArrayList equipList = new ArrayList();
		
		if (RoleEquipDic.ContainsKey(CardId))
		{
			equipList = RoleEquipDic[CardId] as ArrayList;
		}
		
		return equipList;
	}
	
	//! 返回所有装备的道具
	public List<EquipInfo> GetAllEquipList()
	{
		// Sorted ascending by star, wash count and level, lowest first, with no BaseId tie-break.
		EquipInfo[] equips = new EquipInfo[AllEquipData.Count];
		AllEquipData.Values.CopyTo(equips, 0);
		
		List<EquipInfo> returnValue = new List<EquipInfo>(equips);
		returnValue.Sort(new System.Comparison<EquipInfo>(SortEquipByStar));
		return returnValue;
		
	}
	
	//! 刷新所有英雄信息
	public void RefreshAllRoleProperty()
	{
		foreach (RoleCardInfo info in OwnCardList.Values)
		{
			info.RefreshPropertyValue();
		}
	}
	
	//! 根据星级排序
	public int SortEquipByStar(EquipInfo Info1, EquipInfo Info2)
	{
		// Ascending order; reversing the signs here would flip every list that uses it.
		if (Info1.EquipStarLv > Info2.EquipStarLv)
		{
			return 1;
		}
		if (Info1.EquipStarLv < Info2.EquipStarLv)
		{
			return -1;
		}
		if (Info1.EquipWashCount > Info2.EquipWashCount)
		{
			return 1;
		}
		if (Info1.EquipWashCount < Info2.EquipWashCount)
		{
			return -1;
		}
		if (Info1.EquipLv > Info2.EquipLv)
		{
			return 1;
		}
		if (Info1.EquipLv < Info2.EquipLv)
		{
			return -1;
		}
		return 0;
	}
	
	//! 返回所有装备的道具,用于装备背包界面
	public List<EquipInfo> GetAllEquipListByOrder()
	{
		EquipInfo[] equips = new EquipInfo[AllEquipData.Count];
		AllEquipData.Values.CopyTo(equips, 0);
		
		List<EquipInfo> returnValue = new List<EquipInfo>(equips);
		returnValue.Sort(new System.Comparison<EquipInfo>(SortAllEquipListByOrder));
		return returnValue;
		
	}
	
	
	//! 根据状态,星级,洗练次数,等级排序
	public int SortAllEquipListByOrder(EquipInfo Info1, EquipInfo Info2)
	{
		// Pieces with heroTpId > 0 come before those with heroTpId < 0; heroTpId 0 is not grouped
		// with either and goes straight to the star comparison. Example: an attached 3-star piece
		// sorts before an unattached 5-star piece. After that star, wash count and level are
		// descending, then BaseId ascending.
		if (Info1.heroTpId > 0 && Info2.heroTpId < 0)
		{
			return -1;
		}
		if (Info1.heroTpId < 0 && Info2.heroTpId > 0)
		{
			return 1;
		}
		if (Info1.EquipStarLv > Info2.EquipStarLv)
		{
			return -1;
		}
		if (Info1.EquipStarLv < Info2.EquipStarLv)
		{
			return 1;
		}
		if (Info1.EquipWashCount > Info2.EquipWashCount)
		{
			return -1;
		}
		if (Info1.EquipWashCount < Info2.EquipWashCount)
		{
			return 1;
		}
		if (Info1.EquipLv > Info2.EquipLv)
		{
			return -1;
		}
		if (Info1.EquipLv < Info2.EquipLv)
		{
			return 1;
		}
		if (Info1.BaseId < Info2.BaseId)
		{
			return -1;
		}
		if (Info1.BaseId > Info2.BaseId)
		{
			return 1;
		}
		return 0;
	}
	
	//! 根据装备部位返回装备	
	public List<EquipInfo> GetEquipListByPart(int Part)
	{
		// Includes both attached and free pieces, in dictionary order.
		List<EquipInfo> equips = new List<EquipInfo>();
		
		foreach (EquipInfo info in AllEquipData.Values)
		{
			if (info.GetEquipPartType() == Part)
			{
				equips.Add(info);
			}
		}
		
		return equips;
	}
	
	//! 根据卡牌基本ID返回卡牌信息
	public RoleCardInfo GetCardById(int Id, int Level = 1, int StarLevel = 1, int QualityLevel = 1, string Property = "")
	{
		
		// Builds a new card from the config tables on every call. An Id missing from
		// CardInfoDictionary leaves CardInfo null, so the first field read throws.
		CardPropertyItem CardInfo = GameData.Instance.CardInfoDictionary[Id] as CardPropertyItem;
		RoleCardInfo Card = new RoleCardInfo();
		
		Card.Avartor = CardInfo.CardIcon;
		Card.CardId = CardInfo.CardId;
		Card.HeadIcon = CardInfo.HeadIcon;
		Card.Type = (UnitType)CardInfo.UnitType;
		Card.CardName = CardInfo.CardName;
		Card.ModelName = CardInfo.ResName;
		Card.CardSkillInfo = new List<CardSkillInfo>();
		Card.CurLevel = Level;
		Card.Profession = (EnumLibrary.CardProfession)CardInfo.Profession;
		Card.QualityLevel = QualityLevel;
		Card.StarLevel = StarLevel;
		Card.CurExp = 0;
		Card.MaxExp = 0;
		//! 增加读配置表卡牌所属系统的获取
		Card.SystemType = CardInfo.Nian;
		//! 增加卡牌宝石的id
		Card.StoneId = CardInfo.StoneId;
		
		
		// Skill ids come from the '#'-separated SkillList followed by TaskList, and each id is
		// resolved through SkillDictionary.
		List<int> Skills = SwitchUtil.Split2Int(CardInfo.SkillList, '#');
		Skills.AddRange(SwitchUtil.Split2Int(CardInfo.TaskList, '#'));

		foreach (int id in Skills)
		{
			SkillInfoItem skillInfo = GameData.Instance.SkillDictionary[id] as SkillInfoItem;
			CardSkillInfo Skill = new CardSkillInfo();
			Skill.SkillId = id;
			Skill.SkillIcon = skillInfo.SkillIcon;
			Skill.SkillLevel = 1;
			// The cap is the player's Level at the moment the card is built and does not change
			// later in this method.
			Skill.SkillMaxLevel = Leader.Instance.Level;
			Skill.SkillName = skillInfo.SkillName;
			Skill.SkillQuality = EnumLibrary.ItemQuality.LEVEL_BLUE;
			Skill.SkillType = (EnumLibrary.SkillType)skillInfo.SkillType;
			
			Skill.Commands = CommandLibrary.GetIntance().GetCommand(skillInfo.ExcuteId);
			Skill.SkillOwner = Card;
			
			//! 根据技能等级去更新技能指令等级
			Skill.UpdateCommandLevel();
			
			//### 为了客户端正确显示技能列表
			if (Skill.SkillType != EnumLibrary.SkillType.SKILL_NORMAL && Skill.SkillType != EnumLibrary.SkillType.SKILL_ACTIVE)
			{
				Skill.IsActive = true;
			}
			// Genius and additional skills are both marked active above and added to
			// StudySkillList here.
			if (Skill.SkillType == EnumLibrary.SkillType.SKILL_NORMAL ||
			    Skill.SkillType == EnumLibrary.SkillType.SKILL_ACTIVE ||
			    Skill.SkillType == EnumLibrary.SkillType.SKILL_GENIUS ||
			    Skill.SkillType == EnumLibrary.SkillType.SKILL_ADDITIONAL)
			{
				Card.StudySkillList.Add(id);
			}
			
			Card.CardSkillInfo.Add(Skill);
		}
		// Runs only after every skill is on CardSkillInfo so that it can see the complete list.
		Card.UnLockSkill(null);
		
		
		// Format is "key:value|key:value|", with key an integer UnitPropType and empty segments
		// skipped. Example "1:120|3:45.5|" sets base properties 1 to 120 and 3 to 45.5 and sets
		// both attach values to 0. A segment without ':' or with a non-numeric part makes Parse or
		// the index throw.
		if (Property != string.Empty)
		{
			string[] propStrs = Property.Split(new char[]{'|'});
			foreach (string propStr in propStrs)
			{
				if (propStr != string.Empty)
				{
					string[] nameValue = propStr.Split(new char[]{':'});
					int key = int.Parse(nameValue[0]);
					float value = float.Parse(nameValue[1], System.Globalization.CultureInfo.InvariantCulture);
					Card.BasePropertyDic[(UnitPropType)key] = value;
					Card.AttachPropertyDic[(UnitPropType)key] = 0;
				}
			}		
		}
		else
		{
			// Without a property string the values come from RefreshPropertyValue; when a string
			// is supplied that call is skipped entirely.
			Card.RefreshPropertyValue();
			
		}
		return Card;
	}
	
	//! 从列表中得到相应的卡牌信息 
	public RoleCardInfo GetCardFromOwnListById(string CardSignId)
	{
		// Returns null when the bag id is unknown.
		if (OwnCardList.ContainsKey(CardSignId))
		{
			return OwnCardList[CardSignId] as RoleCardInfo;
		}
		return null;
	}
	
	//! 根据与Id获得信息列表
	public List<RoleCardInfo> GetCardListFromOwnListByCardId(int CardId)
	{
		// Scans every owned card instead of reading OwnCardListOfCardId, so the result order
		// follows OwnCardList enumeration.
		List<RoleCardInfo> returnValue = new List<RoleCardInfo>();
		foreach (RoleCardInfo card in OwnCardList.Values)
		{
			if (card.CardId == CardId)
			{
				returnValue.Add(card);
			}
		}
		return returnValue;
	}
	
	//! 是否有可以升级的卡牌
	public bool CheckCardCanUpdate()
	{
		// Checks every owned card but only quality and star upgrades; CheckFightCardCanUpdate
		// checks lineup cards only and also level.
		foreach (RoleCardInfo info in OwnCardList.Values)
		{
			if (info.CheckIsUpdateQuality() || info.CheckIsCanUpdateStar())
			{
				return true;
			}
		}
		return false;
	}
	
	public bool CheckFightCardCanUpdate()
	{
		foreach (RoleCardInfo info in CardList)
		{
			if (info.CheckIsUpdateQuality() || info.CheckIsCanUpdateStar()||info.CheckIsCanUpdateLevel())
			{
				return true;
			}
		}
		return false;
	}
	
	//! 是否有可以装备的装备
	public bool CheckFightCardEquipState()
	{
		// Checks parts 0 to 5 of every occupied slot. An empty part 4 or 5 counts only when the
		// player Level is at least 25 and a free piece of that part exists, while an empty part 0
		// to 3 needs only the free piece. A filled part counts when a free piece of the same part
		// has a higher star. Example: Level 20 with an empty part 5 and a free part-5 piece does
		// not trigger.
		foreach (RoleSlotInfo info in RoleSlotDict.Values)
		{
			RoleCardInfo card = info.GetRoleCardInfo();
			if (card != null)
			{
				for (int j = 0; j < 6; j++)
				{
					EquipInfo equipInfo = info.GetEquipInfo(j);
					if (equipInfo == null)
					{
						if (j >= 4)
						{
							if (Leader.Instance.Level >= 25 && Leader.Instance.GetIsHasEquip(j))
							{
								return true;
							}
						}
						else
						{
							if (Leader.Instance.GetIsHasEquip(j))
							{
								return true;
							}
						}
					}
					else
					{
						// The string id is used as a key into AllEquipData by GetIsHasHigherEquip.
						if (Leader.Instance.GetIsHasHigherEquip(equipInfo.getEquipIdToString()))
						{
							return true;
						}
					}
				}
			}
		}
		return false;
	}
	
	//! 根据Id获得卡牌信息
	public RoleCardInfo GetCardInfoFromAllHero(int id)
	{
		// Returns the first entry with this CardId, or null.
		RoleCardInfo returnValue = null;
		foreach (RoleCardInfo c in AllHeroList)
		{
			if (c.CardId == id)
			{
				returnValue = c;
				break;
			}
		}
		return returnValue;
	}
	
	//! 在阵容列表中上阵
	public void AddFightRole(RoleCardInfo Item)
	{
		// No duplicates; only CardList changes and RoleSlotDict is not touched.
		if (!this.CardList.Contains(Item))
		{
			this.CardList.Add(Item);
		}
	}
	
	//! 在阵容列表中分阵
	public void RemoveFightRole(RoleCardInfo Item)
	{
		if (this.CardList.Contains(Item))
		{
			this.CardList.Remove(Item);
		}
	}
	
	//! 根据卡牌Id,位置,等级,属性信息发送数据给服务端
	public void SendSingleHeroToServer(RoleCardInfo Info)
	{
		// Seven entries: a type byte of 0, then sign id, CardId, fight value, position, slot id
		// and the stat string.
		int NumHeroDate = 1;
		object[] param_data = new object[NumHeroDate * 6 + 1];
		object[] Type = new object[] { 0, "byte" };
		object[] NumHeroNum = new object[] { NumHeroDate, "byte" };
		param_data[0] = Type;
		int index = 1;
		param_data[index] = new object[] { Info.CardSignId, "long" };
		index++;
		param_data[index] = new object[] { Info.CardId, "int" };
		index++;
		param_data[index] = new object[] { Info._FightValue, "int" };
		index++;
		param_data[index] = new object[] { Info.Position, "int" };
		index++;
		int slotId = this.GetCardSlotIdByCardId(Info.CardId);
		// Slot lookup gives -1 for a hero that is in no slot, and then nothing is sent.
		if (slotId <= 0)
		{
			return;
		}
		param_data[index] = new object[] { slotId, "int" };
		index++;
		// Example string: "Lv=10#star=3#quality=2#position=1#property=1:120|3:45.5|". Properties
		// whose value is 0 are left out, and DecodeCardData reads the same keys back.
		string tmp = string.Empty;
		tmp += "Lv=" + Info.RealCurLevel + "#";
		tmp += "star=" + Info.RealStarLevel + "#";
		tmp += "quality=" + Info.RealQualityLevel + "#";
		tmp += "position=" + Info.Position + "#";
		tmp += "property=";
		UnitPropType[] Enums = (UnitPropType[])System.Enum.GetValues(typeof(UnitPropType));
		foreach (UnitPropType key in Enums)
		{
			float value = Info.GetProperty(key);
			if (value != 0)
			{
				tmp += (int)key + ":" + value.ToString(System.Globalization.CultureInfo.InvariantCulture) + "|";
			}
		}
		param_data[index] = new object[] { tmp, "string" };
		index++;
		UIManager.GetInstance().CSharpSendMessageToServer("40",param_data);	
	}
	
	//! 将为武掌的英雄信息发送给后台
	public void SendHeroDataToServer()
	{
		int NumHeroDate = 1;
		if (NumHeroDate <= 0)
		{
			Debug.Log("英雄CardList.Count:" + CardList.Count);
			return;
		}
		// Sends one message for each lineup hero, in CardList order.
		foreach (RoleCardInfo Info in CardList)
		{
			// The first hero that fails the cheat check ends the whole loop, so heroes after it
			// are not sent.
			if (GameApp.Instance.CheckCheat(Info))
			{
				return;
			}
			object[] param_data = new object[NumHeroDate * 6 + 1];
			object[] Type = new object[] { 0, "byte" };
			object[] NumHeroNum = new object[] { NumHeroDate, "byte" };
			param_data[0] = Type;
			int index = 1;
			param_data[index] = new object[] { Info.CardSignId, "long" };
			index++;
			param_data[index] = new object[] { Info.CardId, "int" };
			index++;
			param_data[index] = new object[] { Info._FightValue, "int" };
			index++;
			param_data[index] = new object[] { Info.Position, "int" };
			index++;
			int slotId = this.GetCardSlotIdByCardId(Info.CardId);
			param_data[index] = new object[] { slotId, "int" };
			// A hero that is in no slot is skipped while the loop goes on, unlike the early return
			// in SendSingleHeroToServer.
			if (slotId <= 0)
			{
				continue;
			}
			index++;
			string tmp = string.Empty;
			tmp += "Lv=" + Info.RealCurLevel + "#";
			tmp += "star=" + Info.RealStarLevel + "#";
			tmp += "quality=" + Info.RealQualityLevel + "#";
			tmp += "position=" + Info.Position + "#";
			tmp += "property=";
			UnitPropType[] Enums = (UnitPropType[])System.Enum.GetValues(typeof(UnitPropType));
			foreach (UnitPropType key in Enums)
			{
				float value = Info.GetProperty(key);
				if (value != 0)
				{
					tmp += (int)key + ":" + value.ToString(System.Globalization.CultureInfo.InvariantCulture) + "|";
				}
			}
			
			param_data[index] = new object[] { tmp, "string" };
			index++;
			UIManager.GetInstance().CSharpSendMessageToServer("40",param_data);
		}
	}
	
	
	public void SendBuzhenInfoToServer( int Type = 0)
	{
		// Nothing is sent for an empty lineup. The hero count travels as a byte.
		int NumHeroDate = CardList.Count;
		if ( NumHeroDate <= 0 ) 
		{
			Debug.Log("布阵CardList.Count:" + CardList.Count);
			return;
		}
		// Layout is a type byte of 1, the count byte, the Type flag byte, then a sign id and
		// position pair for each card. Example: three lineup cards give 3 * 2 + 3 = 9 entries.
		object[] param_data = new object[NumHeroDate * 2 + 3];
		object[] p_TypeObject = new object[2]{1, "byte"};	
		object[] p_NumHeroTotalObject = new object[2]{NumHeroDate, "byte"};
		
		object[] p_isAuto = new object[2]{Type, "byte"};
		param_data[0] = p_TypeObject;
		param_data[1] = p_NumHeroTotalObject;
		param_data[2] = p_isAuto;
		
		
		int index = 3;
		foreach (RoleCardInfo Info in CardList)
		{
			param_data[index] = new object[] { Info.CardSignId, "long" };
			index++;
			param_data[index] = new object[] { Info.Position, "int" };
			index++;
		}
		UIManager.GetInstance().CSharpSendMessageToServer("40",param_data);
	}
	
	//! 解码卡牌数据,下载的时候使用的
	public List<RoleCardInfo> DecodeCardData(Packet Data)
	{
		// Reads a count byte, then for each hero an int CardId, an int position cut to a byte, and
		// a '#'-separated "key=value" string.
		int numHero = Data.readByte();
		
		List<RoleCardInfo> OwnHeroList = new List<RoleCardInfo>();
		for (int i = 0; i < numHero; i++)
		{
			int CardId = Data.readInt();
			byte Pos = (byte)Data.readInt();
			string HeroProperty = Data.readString();
			
			string[] Propertys = HeroProperty.Split('#');
			// The base card comes from the config tables at level, star and quality 1 with
			// RefreshPropertyValue already applied; the packet fields below then overwrite it.
			RoleCardInfo Card = GetCardById(CardId);
			Card.Position = Pos;
			foreach (string Property in Propertys)
			{
				// Unknown keys are ignored. An empty trailing segment from a final '#' gives "" in
				// nv[0], which matches no key, so nv[1] is never read for it.
				string[] nv = Property.Split('=');
				if (nv[0] == "Lv")
				{
					Card.CurLevel = int.Parse(nv[1]);
				}
				if (nv[0] == "star")
				{
					Card.StarLevel = int.Parse(nv[1]);
				}
				if (nv[0] == "quality")
				{
					Card.QualityLevel = int.Parse(nv[1]);
				}
				if (nv[0] == "position")
				{
					// A position key in the string overrides the position read from the packet
					// just above.
					Card.Position = byte.Parse(nv[1]);
				}
				if (nv[0] == "skillList")
				{
					// Entries are '@'-separated "skillId|level" pairs. Only skills the config
					// already put on the card are changed, and ids not found there are ignored.
					string[] skillProperty = nv[1].Split('@');
					foreach (string Skill in skillProperty)
					{
						if (Skill == string.Empty || Skill == null)
						{
							continue;
						}
						string[] SkillInfo = Skill.Split('|');
						foreach (CardSkillInfo SkillLib in Card.CardSkillInfo)
						{
							if (SkillLib.SkillId == int.Parse(SkillInfo[0]))
							{
								SkillLib.IsActive = true;
								SkillLib.SkillLevel = int.Parse(SkillInfo[1]);
								//! 根据技能等级，更新该技能附带的指令等级
								SkillLib.UpdateCommandLevel();
							}
						}
					}
				}
				if (nv[0] == "equipList")
				{
					// Entries are '|'-separated base ids, and each base id is passed as both
					// arguments to CreateEquipInfoById.
					string[] equipProperty = nv[1].Split('|');
					foreach (string equipId in equipProperty)
					{
						if (equipId == string.Empty)
						{
							continue;
						}
						int equipbaseId = int.Parse(equipId);
						EquipInfo equipInfo = Card.CreateEquipInfoById(equipbaseId, equipbaseId);
						Card.EquipList.Add(equipInfo);
					}
				}
				if (nv[0] == "property")
				{
					// Same "key:value|" format as GetCardById, but only base values are set and
					// this method runs no property refresh after the level, star or quality
					// changes.
					string[] propertyList = nv[1].Split('|');
					foreach (string prop in propertyList)
					{
						if (prop != string.Empty)
						{
							string[] nameValue = prop.Split(':');
							int key = int.Parse(nameValue[0]);
							float value = float.Parse(nameValue[1], System.Globalization.CultureInfo.InvariantCulture);
							Card.BasePropertyDic[(UnitPropType)key] = value;
						}
					}
				}				
			}
			OwnHeroList.Add(Card);
		}
		return OwnHeroList;
	}
	//! 获得请求到的卡牌所上阵的位置
	public int GetCardSlotIdByCardId(int CardId)
	{
		// Matches by template CardId, so any copy of the hero that sits in a slot counts. Returns
		// the first match in key order, or -1.
		int slotId = -1;
		RoleSlotInfo Info = null;
		foreach(int key in RoleSlotDict.Keys)
		{
			Info = RoleSlotDict[key] as RoleSlotInfo;
			if(Info.ContainsRole() && Info.GetRoleCardInfo().CardId == CardId)
			{
				slotId = key;
				break;
			}
		}
		return slotId;
	}
	
	//! 通过获得图鉴界面的卡牌Id获得他所在的上的位置
	public int GetCardSlotIdByCardSignId(string _CardSignId)
	{
		// long.Parse throws on a non-numeric id; the result is -1 when no slot holds that sign id.
		long CardSignId = long.Parse(_CardSignId);
		int slotId = -1;
		RoleSlotInfo Info = null;
		foreach(int key in RoleSlotDict.Keys)
		{
			Info = RoleSlotDict[key] as RoleSlotInfo;
			if(Info.ContainsRole() && Info.GetRoleCardInfo().CardSignId == CardSignId)
			{
				slotId = key;
				break;
			}
		}
		return slotId;
	}	
	
	//! 返回背包中排序后的卡牌信息,战斗，助战列表， 品质，星级，等级，id
	public List<RoleCardInfo> GetBagCardList()
	{
		// Sorted copy for the bag screen; see SortBagCardList for the order.
		RoleCardInfo[] Roles = new RoleCardInfo[OwnCardList.Count];
		OwnCardList.Values.CopyTo(Roles, 0);
		
		List<RoleCardInfo> returnValue = new List<RoleCardInfo>(Roles);
		returnValue.Sort(new System.Comparison<RoleCardInfo>(SortBagCardList));
		return returnValue;
	}
	
	//! 背包中武将排序
	private int SortBagCardList(RoleCardInfo Role1, RoleCardInfo Role2)
	{
		//"战斗列表"
		if (Leader.Instance.CardList.Contains(Role1) && !Leader.Instance.CardList.Contains(Role2))
		{
			return -1;
		}
		else if (!Leader.Instance.CardList.Contains(Role1) && Leader.Instance.CardList.Contains(Role2))
		{
			return 1;
		}
		//"助战"
		if (Leader.Instance.AssistantGroupCardIdList.Contains(Role1) && !Leader.Instance.AssistantGroupCardIdList.Contains(Role2))
		{
			return -1;
		}
		else if (!Leader.Instance.AssistantGroupCardIdList.Contains(Role1) && Leader.Instance.AssistantGroupCardIdList.Contains(Role2))
		{
			return 1;
		}
		
		//"星级"
		if (Role1.StarLevel > Role2.StarLevel)
		{
			return -1;
		}
		if (Role1.StarLevel < Role2.StarLevel)
		{
			return 1;
		}
		//"品质"
		if (Role1.QualityLevel > Role2.QualityLevel)
		{
			return -1;
		}
		if (Role1.QualityLevel < Role2.QualityLevel)
		{
			return 1;
		}
		
		//"等级"
		if (Role1.CurLevel > Role2.CurLevel)
		{
			return -1;
		}
		if (Role1.CurLevel < Role2.CurLevel)
		{
			return 1;
		}
		//"Id"
		if (Role1.CardId > Role2.CardId)
		{
			return -1;
		}
		if (Role1.CardId < Role2.CardId)
		{
			return 1;
		}
		return 0;
	}
	
	//! 按升级排序
	public List<RoleCardInfo> GetOwnRoleCardInfoByUpdateLevel()
	{
		RoleCardInfo[] Roles = new RoleCardInfo[OwnCardList.Count];
		OwnCardList.Values.CopyTo(Roles, 0);
		
		List<RoleCardInfo> returnValue = new List<RoleCardInfo>(Roles);
		returnValue.Sort(new System.Comparison<RoleCardInfo>(SortRoleCardInfoByUpdateLevel));
		return returnValue;
	}
	
	//! 战斗卡牌增强，升级武将排序
	private int SortRoleCardInfoByUpdateLevel(RoleCardInfo Role1, RoleCardInfo Role2)
	{
		// Star, quality and level descending, with CardId ascending as the final tie-break.
		if (Role1.StarLevel > Role2.StarLevel)
		{
			return -1;
		}
		if (Role1.StarLevel < Role2.StarLevel)
		{
			return 1;
		}
		if (Role1.QualityLevel > Role2.QualityLevel)
		{
			return -1;
		}
		if (Role1.QualityLevel < Role2.QualityLevel)
		{
			return 1;
		}
		if (Role1.CurLevel > Role2.CurLevel)
		{
			return -1;
		}
		if (Role1.CurLevel < Role2.CurLevel)
		{
			return 1;
		}
		if (Role1.CardId > Role2.CardId)
		{
			return 1;
		}
		if (Role1.CardId < Role2.CardId)
		{
			return -1;
		}

		return 0;
	}	
	
	//! 按升星排序
	public List<RoleCardInfo> GetOwnRoleCardInfoByUpdateStar()
	{
		RoleCardInfo[] Roles = new RoleCardInfo[OwnCardList.Count];
		OwnCardList.Values.CopyTo(Roles, 0);
		
		List<RoleCardInfo> returnValue = new List<RoleCardInfo>(Roles);
		returnValue.Sort(new System.Comparison<RoleCardInfo>(SortRoleCardInfoByUpdateStar));
		return returnValue;
	}
	
	
	//! 战斗武将排序星级大于7的在后
	private int SortRoleCardInfoByUpdateStar(RoleCardInfo Role1, RoleCardInfo Role2)
	{
		// Cards with StarLevel 7 or more always sort after those below 7. Inside the lower group
		// the order is star, quality and level descending, then CardId ascending; inside the upper
		// group star is ignored. Example: a 6-star card comes before a 9-star card.
		if (Role1.StarLevel < 7 && Role2.StarLevel < 7)
		{
			if (Role1.StarLevel > Role2.StarLevel)
			{
				return -1;
			}
			if (Role1.StarLevel < Role2.StarLevel)
			{
				return 1;
			}
			if (Role1.QualityLevel > Role2.QualityLevel)
			{
				return -1;
			}
			if (Role1.QualityLevel < Role2.QualityLevel)
			{
				return 1;
			}
			if (Role1.CurLevel > Role2.CurLevel)
			{
				return -1;
			}
			if (Role1.CurLevel < Role2.CurLevel)
			{
				return 1;
			}
			if (Role1.CardId > Role2.CardId)
			{
				return 1;
			}
			if (Role1.CardId < Role2.CardId)
			{
				return -1;
			}
			
		}
		else if (Role1.StarLevel >= 7 && Role2.StarLevel >= 7)
		{
			if (Role1.QualityLevel > Role2.QualityLevel)
			{
				return -1;
			}
			if (Role1.QualityLevel < Role2.QualityLevel)
			{
				return 1;
			}
			if (Role1.CurLevel > Role2.CurLevel)
			{
				return -1;
			}
			if (Role1.CurLevel < Role2.CurLevel)
			{
				return 1;
			}
			if (Role1.CardId > Role2.CardId)
			{
				return 1;
			}
			if (Role1.CardId < Role2.CardId)
			{
				return -1;
			}
		}
		else
		{
			if (Role1.StarLevel >= 7 && Role2.StarLevel < 7)
			{
				return 1;
			}
			else if (Role1.StarLevel < 7 && Role2.StarLevel >= 7)
			{
				return -1;
			}
		}
		return 0;
	}	
	
	//! 战斗卡牌增强，升华武将排序
	public List<RoleCardInfo> GetOwnRoleCardInfoByUpdateQuality()
	{
		RoleCardInfo[] Roles = new RoleCardInfo[OwnCardList.Count];
		OwnCardList.Values.CopyTo(Roles, 0);
		
		List<RoleCardInfo> returnValue = new List<RoleCardInfo>(Roles);
		returnValue.Sort(new System.Comparison<RoleCardInfo>(SortRoleCardInfoByUpdateQuality));
		return returnValue;
	}
	
	
	//! 战斗武将排序经验等级大与等于12的在后
	private int SortRoleCardInfoByUpdateQuality(RoleCardInfo Role1, RoleCardInfo Role2)
	{
		// Same split at QualityLevel 12: cards at 12 or above sort last, and inside that group
		// quality is not compared.
		if (Role1.QualityLevel < 12 && Role2.QualityLevel < 12)
		{
			if (Role1.StarLevel > Role2.StarLevel)
			{
				return -1;
			}
			if (Role1.StarLevel < Role2.StarLevel)
			{
				return 1;
			}
			if (Role1.QualityLevel > Role2.QualityLevel)
			{
				return -1;
			}
			if (Role1.QualityLevel < Role2.QualityLevel)
			{
				return 1;
			}
			if (Role1.CurLevel > Role2.CurLevel)
			{
				return -1;
			}
			if (Role1.CurLevel < Role2.CurLevel)
			{
				return 1;
			}
			if (Role1.CardId > Role2.CardId)
			{
				return 1;
			}
			if (Role1.CardId < Role2.CardId)
			{
				return -1;
			}
			
		}
		else if (Role1.QualityLevel >= 12 && Role2.QualityLevel >= 12)
		{
			if (Role1.StarLevel > Role2.StarLevel)
			{
				return -1;
			}
			if (Role1.StarLevel < Role2.StarLevel)
			{
				return 1;
			}
			if (Role1.CurLevel > Role2.CurLevel)
			{
				return -1;
			}
			if (Role1.CurLevel < Role2.CurLevel)
			{
				return 1;
			}
			if (Role1.CardId > Role2.CardId)
			{
				return 1;
			}
			if (Role1.CardId < Role2.CardId)
			{
				return -1;
			}
		}
		else
		{
			if (Role1.QualityLevel >= 12 && Role2.QualityLevel < 12)
			{
				return 1;
			}
			else if (Role1.QualityLevel < 12 && Role2.QualityLevel >= 12)
			{
				return -1;
			}
		}
		return 0;
	}	
	
	//! 得到回★的卡牌数据
	public List<RoleCardInfo> GetRoleCardInfoByRecycleCard()
	{
		//! 战斗阵容里的卡牌不能被回收
		//! 因美术需求修改 只要不是助战的武将就可以被回收
		List<RoleCardInfo> returnValue = GetHerosExpandAssistanceAndFighterCanSameName(true);
		return returnValue;
	}
	
	private int SortRoleCardInfoByProperty(RoleCardInfo Role1, RoleCardInfo Role2)
	{
		if (Role1.StarLevel > Role2.StarLevel)
		{
			return -1;
		}
		if (Role1.StarLevel < Role2.StarLevel)
		{
			return 1;
		}
		if (Role1.QualityLevel > Role2.QualityLevel)
		{
			return -1;
		}
		if (Role1.QualityLevel < Role2.QualityLevel)
		{
			return 1;
		}
		if (Role1.CurLevel > Role2.CurLevel)
		{
			return -1;
		}
		if (Role1.CurLevel < Role2.CurLevel)
		{
			return 1;
		}
		if (Role1.CardId > Role2.CardId)
		{
			return 1;
		}
		if (Role1.CardId < Role2.CardId)
		{
			return -1;
		}
		return 0;
	}
	
	/// <summary>
	/// Same order as SortRoleCardInfoByProperty.
	/// </summary>
	private int SortRoleCardInfoByRecycleCard(RoleCardInfo Role1, RoleCardInfo Role2)
	{
		if (Role1.StarLevel > Role2.StarLevel)
		{
			return -1;
		}
		if (Role1.StarLevel < Role2.StarLevel)
		{
			return 1;
		}
		if (Role1.QualityLevel > Role2.QualityLevel)
		{
			return -1;
		}
		if (Role1.QualityLevel < Role2.QualityLevel)
		{
			return 1;
		}
		if (Role1.CurLevel > Role2.CurLevel)
		{
			return -1;
		}
		if (Role1.CurLevel < Role2.CurLevel)
		{
			return 1;
		}
		if (Role1.CardId > Role2.CardId)
		{
			return 1;
		}
		if (Role1.CardId < Role2.CardId)
		{
			return -1;
		}

		return 0;
	}	
	
	//! 得到回魂的装备信息
	public List<EquipInfo> GetEquipInfoByRecycleEquip()
	{
		// Only pieces whose heroTpId is exactly -1 are included; other negative values are left
		// out.
		List<EquipInfo> returnValue = new List<EquipInfo>();
		foreach (EquipInfo info in AllEquipData.Values)
		{
			//! heroTpId 是-1的话，表示未附着
			if (info.heroTpId == -1)
			{
				returnValue.Add(info);
			}
		}
		// Star, wash count and level descending, then BaseId ascending.
		returnValue.Sort(new System.Comparison<EquipInfo>(SortEquipInfoByRecycleEquip));
		return returnValue;
	}
	
	//!根据装备星级,精炼度,强化等级,Id排序	
	private int SortEquipInfoByRecycleEquip(EquipInfo Info1, EquipInfo Info2)
	{
		if (Info1.EquipStarLv > Info2.EquipStarLv)
		{
			return -1;
		}
		if (Info1.EquipStarLv < Info2.EquipStarLv)
		{
			return 1;
		}
		if (Info1.EquipWashCount > Info2.EquipWashCount)
		{
			return -1;
		}
		if (Info1.EquipWashCount < Info2.EquipWashCount)
		{
			return 1;
		}
		if (Info1.EquipLv > Info2.EquipLv)
		{
			return -1;
		}
		if (Info1.EquipLv < Info2.EquipLv)
		{
			return 1;
		}
		if (Info1.BaseId > Info2.BaseId)
		{
			return 1;
		}
		if (Info1.BaseId < Info2.BaseId)
		{
			return -1;
		}
		return 0;
	}	
	
	//! 得到装备信息,送入装备吞噬界面
	public List<EquipInfo> GetEquipInfoByCompositionEquip()
	{
		// Includes attached pieces as well as free ones.
		EquipInfo[] equips = new EquipInfo[AllEquipData.Count];
		AllEquipData.Values.CopyTo(equips, 0);
		
		List<EquipInfo> returnValue = new List<EquipInfo>(equips);
		returnValue.Sort(new System.Comparison<EquipInfo>(SortEquipInfoByCompositionEquip));
		return returnValue;
	}
	
	//! 根据装备星级排序
	private int SortEquipInfoByCompositionEquip(EquipInfo Info1, EquipInfo Info2)
	{
		if (Info1.EquipStarLv > Info2.EquipStarLv)
		{
			return -1;
		}
		if (Info1.EquipStarLv < Info2.EquipStarLv)
		{
			return 1;
		}
		if (Info1.EquipWashCount > Info2.EquipWashCount)
		{
			return -1;
		}
		if (Info1.EquipWashCount < Info2.EquipWashCount)
		{
			return 1;
		}
		if (Info1.EquipLv > Info2.EquipLv)
		{
			return -1;
		}
		if (Info1.EquipLv < Info2.EquipLv)
		{
			return 1;
		}
		if (Info1.BaseId > Info2.BaseId)
		{
			return 1;
		}
		if (Info1.BaseId < Info2.BaseId)
		{
			return -1;
		}
		return 0;
	}		
	
	//! 获得可以自动添加的装备信息
	public List<EquipInfo> GetEquipInfoByCompositAutoAddEquip()
	{
		EquipInfo[] equips = new EquipInfo[AllEquipData.Count];
		AllEquipData.Values.CopyTo(equips, 0);
		
		List<EquipInfo> returnValue = new List<EquipInfo>(equips);
		//! 星级低的作为主材，星级高的作为副材
		returnValue.Sort(new System.Comparison<EquipInfo>(SortEquipInfoByCompositAutoAddEquip));
		return returnValue;
	}
	
	//! 根据星级排序
	private int SortEquipInfoByCompositAutoAddEquip(EquipInfo Info1, EquipInfo Info2)
	{
		if (Info1.EquipStarLv > Info2.EquipStarLv)
		{
			return 1;
		}
		if (Info1.EquipStarLv < Info2.EquipStarLv)
		{
			return -1;
		}
		if (Info1.BaseId > Info2.BaseId)
		{
			return 1;
		}
		if (Info1.BaseId < Info2.BaseId)
		{
			return -1;
		}
		return 0;
	}	
	
	//! 得到卡牌数据送入图鉴界面
	public List<RoleCardInfo> GetBookByCompositionBook()
	{
		// Copies of heroes in use are allowed, while the exact lineup and support cards are left
		// out.
		List<RoleCardInfo> returnValue = GetHerosExpandAssistanceAndFighterCanSameName(false);
		returnValue.Sort(new System.Comparison<RoleCardInfo>(SortBookByCompositionBook));
		return returnValue;
	}
	
	//! 按照星级排序
	private int SortBookByCompositionBook(RoleCardInfo Role1, RoleCardInfo Role2)
	{
		if (Role1.StarLevel > Role2.StarLevel)
		{
			return -1;
		}
		if (Role1.StarLevel < Role2.StarLevel)
		{
			return 1;
		}
		if (Role1.QualityLevel > Role2.QualityLevel)
		{
			return -1;
		}
		if (Role1.QualityLevel < Role2.QualityLevel)
		{
			return 1;
		}
		if (Role1.CurLevel > Role2.CurLevel)
		{
			return -1;
		}
		if (Role1.CurLevel < Role2.CurLevel)
		{
			return 1;
		}
		if (Role1.CardId > Role2.CardId)
		{
			return 1;
		}
		if (Role1.CardId < Role2.CardId)
		{
			return -1;
		}
		return 0;
	}	
	
	//! 获得可以自动添加的卡牌信息
	public List<RoleCardInfo> GetBookByCompositionAutoAddBook()
	{
		List<RoleCardInfo> returnValue = GetHerosExpandAssistanceAndFighterCanSameName(false);
		// Equal stars compare as 0 and List.Sort is not stable, so equal-star cards may come back
		// in any order.
		returnValue.Sort(new System.Comparison<RoleCardInfo>(SortBookByCompositionAutoAddBook));
		return returnValue;
	}
	
	//! 根据卡牌星级排序
	private int SortBookByCompositionAutoAddBook(RoleCardInfo Info1, RoleCardInfo Info2)
	{
		//! 作为等级返璞归真的主卡，自然是星级越低越好了。所有优先选择低星级的
		if (Info1.StarLevel > Info2.StarLevel)
		{
			return 1;
		}
		if (Info1.StarLevel < Info2.StarLevel)
		{
			return -1;
		}
		return 0;
	}	
	
	//! 将要洗炼的装备放入你洗炼界面
	public List<EquipInfo> GetToWashList(string Equipid, object toEquipId)
	{
		List<EquipInfo> list = new List<EquipInfo>();
		
		//! 选择装备的信息
		EquipInfo chooseEquip;
		
		//! 被选择装备的信息
		EquipInfo temInfo;
		//! 判断选择的装备是否与被选择的装备是同部位，同星级的
		
		BagData.BagItem chooseBagItem = null;
		// Keeps pieces whose star and part match the piece under Equipid and that are unattached,
		// unlocked in BagData, and neither Equipid nor toEquipId. An Equipid missing from
		// AllEquipData leaves temInfo null and the comparison throws.
		foreach (string key in AllEquipData.Keys)
		{
			chooseBagItem = BagData.Instance.getBagItemByBagId(key);
			//! 如果该装备被锁住则不能洗练
			if (chooseBagItem.IsLock)
			{
				continue;
			}
			chooseEquip = AllEquipData[key] as EquipInfo;
			temInfo = AllEquipData[Equipid] as EquipInfo;
			
			if (chooseEquip.getEquipStar() == temInfo.getEquipStar()
			    && chooseEquip.GetEquipPartType() == temInfo.GetEquipPartType()
			    && chooseEquip.heroTpId == -1
			    && key != Equipid)
			{
				//! 洗炼选择
				if (toEquipId != null)
				{
					if (key != toEquipId.ToString())
					{
						list.Add(chooseEquip);
					}
				}
				else
				{
					list.Add(chooseEquip);
				}
			}
		}
		if (list.Count > 0)
		{
			// Ascending wash count, level and BaseId, so the least refined candidate comes first.
			list.Sort(new System.Comparison<EquipInfo>(WashEquipSortFun));
			return list;
		}
		return list;
	}
	
	//! 判断洗炼的时候被选择的装备
	public List<EquipInfo> sortWashEquipDictionary(string Equipid, object toEquipId = null)
	{
		// Same filter as GetToWashList except that it makes no BagData lock check.
		List<EquipInfo> list = new List<EquipInfo>();
		
		EquipInfo chooseEquip;

		EquipInfo temInfo;
		
		foreach (string key in AllEquipData.Keys)
		{
			chooseEquip = AllEquipData[key] as EquipInfo;
			temInfo = AllEquipData[Equipid] as EquipInfo;
			
			if (chooseEquip.getEquipStar() == temInfo.getEquipStar()
			    && chooseEquip.GetEquipPartType() == temInfo.GetEquipPartType()
			    && chooseEquip.heroTpId == -1
			    && key != Equipid
			    && (toEquipId == null || key != toEquipId.ToString()))
			{
				list.Add(chooseEquip);
			}
		}
		
		if (list.Count > 0)
		{
			list.Sort(new System.Comparison<EquipInfo>(WashEquipSortFun));
			return list;
		}
		return list;
	}
	
	//! 根据装备精炼次数排序
	public int WashEquipSortFun(EquipInfo a, EquipInfo b)
	{
		// All three keys ascend, the reverse of the descending equipment orders above.
		int aWashCount = a.EquipWashCount;
		int bWashCount = b.EquipWashCount;
		int aIntensifyLevel = a.EquipLv;
		int bIntensifyLevel = b.EquipLv;
		long aId = a.BaseId;
		long bId = b.BaseId;
		
		if (aWashCount > bWashCount)
		{
			return 1;
		}
		if (aWashCount < bWashCount)
		{
			return -1;
		}
		if (aIntensifyLevel > bIntensifyLevel)
		{
			return 1;
		}
		if (aIntensifyLevel < bIntensifyLevel)
		{
			return -1;
		}
		if (aId > bId)
		{
			return 1;
		}
		if (aId < bId)
		{
			return -1;
		}
		return 0;
		
	}
	//! 强化界面，放入可被强化的数据，服用	
	public List<EquipInfo> sortEquipDictionary(string equipId, int Limit = 0, int type = 3)
	{
		// Always excludes equipId itself and keeps attached pieces. Type 0 keeps pieces whose
		// EquipLv is below Limit (Limit 10 keeps levels 0 to 9), type 1 keeps pieces below their
		// config stepLimit, and any other type keeps everything.
		List<EquipInfo> list = new List<EquipInfo>();
		EquipInfo temEquip;
		foreach (string key in AllEquipData.Keys)
		{
			if (key != equipId)
			{
				temEquip = AllEquipData[key] as EquipInfo;
				if (type == 0)
				{
					if (temEquip.EquipLv < Limit)
					{
						list.Add(temEquip);
					}
				}
				else if (type == 1)
				{
					if (temEquip.EquipWashCount < (GameData.Instance.EquipDictionary[temEquip.BaseId] as EquipInfoItem).stepLimit)
					{
						list.Add(temEquip);
					}
				}
				else
				{
					list.Add(temEquip);
				}
			}
			
		}
		
		list.Sort(new System.Comparison<EquipInfo>(EquipSortFun));
		return list;
	}
	
	//! 吞噬装备排序
	private int EquipSortFun(EquipInfo a, EquipInfo b)
	{
		// Star is read from the EquipDictionary config by BaseId instead of from EquipStarLv, so a
		// BaseId missing from that table makes the cast result null and the read throws.
		LuaDictionary equipList = GameData.Instance.EquipDictionary;
		int aStarLevel = (equipList[a.BaseId] as EquipInfoItem).StarLevel;
		int bStarLevel = (equipList[b.BaseId] as EquipInfoItem).StarLevel;
		int aWashCount = a.EquipWashCount;
		int bWashCount = b.EquipWashCount;
		int aIntensifyLevel = a.EquipLv;
		int bIntensifyLevel = b.EquipLv;
		long aId = a.BaseId;
		long bId = b.BaseId;
		
		if (aStarLevel > bStarLevel)
		{
			return -1;
		}
		if (aStarLevel < bStarLevel)
		{
			return 1;
		}
		if (aWashCount > bWashCount)
		{
			return -1;
		}
		if (aWashCount < bWashCount)
		{
			return 1;
		}
		if (aIntensifyLevel > bIntensifyLevel)
		{
			return -1;
		}
		if (aIntensifyLevel < bIntensifyLevel)
		{
			return 1;
		}
		if (aId > bId)
		{
			return 1;
		}
		if (aId < bId)
		{
			return -1;
		}
		return 0;
	}	
	
	/// <summary>
	/// Level is compared first here, then star, quality and CardId ascending.
	/// </summary>
	private int SortRoleCardInfoByLineUpInfo(RoleCardInfo Role1, RoleCardInfo Role2)
	{
		if (Role1.CurLevel > Role2.CurLevel)
		{
			return -1;
		}
		if (Role1.CurLevel < Role2.CurLevel)
		{
			return 1;
		}
		if (Role1.StarLevel > Role2.StarLevel)
		{
			return -1;
		}
		if (Role1.StarLevel < Role2.StarLevel)
		{
			return 1;
		}
		if (Role1.QualityLevel > Role2.QualityLevel)
		{
			return -1;
		}
		if (Role1.QualityLevel < Role2.QualityLevel)
		{
			return 1;
		}
		if (Role1.CardId < Role2.CardId)
		{
			return -1;
		}
		if (Role1.CardId > Role2.CardId)
		{
			return 1;
		}
		return 0;
	}	
	
	/// <summary>
	/// With IsShowHadEquip every piece of the part is returned; with false only pieces with
	/// heroTpId -1.
	/// </summary>
	public List<EquipInfo> GetUnloadEquipInfoByLineUpInfo(int equipPartId, bool IsShowHadEquip = true)
	{
		List<EquipInfo> returnValue = new List<EquipInfo>();
		foreach (EquipInfo info in AllEquipData.Values)
		{
			if (info.GetEquipPartType() == equipPartId)
			{
				if (!IsShowHadEquip && info.heroTpId == -1)
				{
					returnValue.Add(info);
				}
				else if (IsShowHadEquip)
				{
					returnValue.Add(info);	
				}
			}
		}
		returnValue.Sort(new System.Comparison<EquipInfo>(SortUnloadEquip));
		return returnValue;
	}
	
	//! 获得是否有装备
	public bool GetIsHasEquip(int equipPartId)
	{
		// True on the first unattached piece of that part.
		List<EquipInfo> returnValue = new List<EquipInfo>();
		foreach (EquipInfo info in AllEquipData.Values)
		{
			if (info.GetEquipPartType() == equipPartId 
			    && info.heroTpId == -1)
			{							
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// bagId has to be a key in AllEquipData. Only an unattached piece of the same part with a
	/// strictly higher star counts; an equal star does not.
	/// </summary>
	public bool GetIsHasHigherEquip(string bagId)
	{
		EquipInfo dcEquipInfo = (Leader.Instance.AllEquipData[bagId] as EquipInfo);
		List<EquipInfo> returnValue = new List<EquipInfo>();
		foreach (EquipInfo info in AllEquipData.Values)
		{
			if (info.GetEquipPartType() == dcEquipInfo.GetEquipPartType() 
			    && info.heroTpId == -1 
			    && info.EquipStarLv > dcEquipInfo.EquipStarLv)
			{							
				return true;
			}
		}
		return false;
	}	
	
	/// <summary>
	/// Star, wash count and level descending, then BaseId ascending.
	/// </summary>
	public int SortUnloadEquip(EquipInfo e1, EquipInfo e2)
	{
		if (e1.EquipStarLv > e2.EquipStarLv)
		{
			return -1;
		}
		if (e1.EquipStarLv < e2.EquipStarLv)
		{
			return 1;
		}
		if (e1.EquipWashCount > e2.EquipWashCount)
		{
			return -1;
		}
		if (e1.EquipWashCount < e2.EquipWashCount)
		{
			return 1;
		}
		if (e1.EquipLv > e2.EquipLv)
		{
			return -1;
		}
		if (e1.EquipLv < e2.EquipLv)
		{
			return 1;
		}
		if (e1.BaseId < e2.BaseId)
		{
			return -1;
		}
		if (e1.BaseId > e2.BaseId)
		{
			return 1;
		}
		return 0;
	}		
	
	/// <summary>
	/// Keeps the order of BagData.stoneList and drops every stone whose itemId equals
	/// curSelectSoulId.
	/// </summary>
	public List<BagData.BagItem> GetSelectableSoulListByCardExchange(int curSelectSoulId)
	{
		List<BagData.BagItem> returnValue = new List<BagData.BagItem>();
		for (int i = 0; i < BagData.Instance.stoneList.Count; i++)
		{
			BagData.BagItem item = BagData.Instance.stoneList[i];
			if (item.itemId != curSelectSoulId)
			{
				returnValue.Add(item);
			}
		}
		return returnValue;
	}
	
	public void InitData()
	{			
	}	
	
	//////////////////判断阵容时候有一样的元素//////////////////////
	
	//! 判断当前的BaseId是否已经被镶嵌了
	public bool ContainsEquip(int baseId)
	{
		// Matches by equipment BaseId across all slots, so any equipped piece of that template
		// counts.
		foreach (RoleSlotInfo roleSlotInfo in Leader.Instance.RoleSlotDict.Values)
		{
			foreach (int key in roleSlotInfo.EquipIdDict.Keys)
			{
				EquipInfo curEquip = roleSlotInfo.GetEquipInfo(key);
				if (curEquip != null && curEquip.BaseId == baseId)
				{
					return true;
				}
				
			}
		}
		return false;
	}
	
	//! 获得武将身上的饰品信息
	public List<EquipInfo> GetTpEquipList(int baseId)
	{
		// Collects every slotted piece with this BaseId; the result is empty when none are
		// slotted.
		List<EquipInfo> returnValue = new List<EquipInfo>();
		foreach (RoleSlotInfo roleSlotInfo in Leader.Instance.RoleSlotDict.Values)
		{
			foreach (int key in roleSlotInfo.EquipIdDict.Keys)
			{
				EquipInfo curEquip = roleSlotInfo.GetEquipInfo(key);
				if (curEquip != null && curEquip.BaseId == baseId)
				{
					returnValue.Add(curEquip);
				}
				
			}
		}
		return returnValue;
	}
	
	
	//! 获得对应数量战斗力几乎的武将
	public List<RoleCardInfo> GetMaxFightValueRoleList(int num, bool containAssistance = false)
	{
		// Picks the strongest copy of each template that is not a support hero, then lays the
		// picks out in a four-place array that follows the current slots.
		int heroCardCount = Leader.Instance.OwnCardList.Count;
		List<RoleCardInfo> returnList = new List<RoleCardInfo>();
		Dictionary<int, List<RoleCardInfo>> cardDic = new Dictionary<int, List<RoleCardInfo>>();
		foreach (RoleCardInfo rc in Leader.Instance.OwnCardList.Values)
		{
			bool IsNot = true;
			foreach (RoleCardInfo src in AssistantGroupCardIdList)
			{
				if (rc.CardId == src.CardId)
				{
					IsNot = false;
					break;
				}
			}
			
			if (IsNot)
			{
				if (!cardDic.ContainsKey(rc.CardId))
				{
					cardDic[rc.CardId] = new List<RoleCardInfo>();
				}
				cardDic[rc.CardId].Add(rc);
			}
		}
		
		foreach (List<RoleCardInfo> lrc in cardDic.Values)
		{
			if (lrc.Count > 1)
			{
				// After this sort lrc[0] is the copy with the highest base fight value.
				lrc.Sort(new System.Comparison<RoleCardInfo>(this.SortCardByFightValue));
			}
		}

		// With num or fewer templates every best copy is kept unsorted; otherwise the best copies
		// are ranked and the top num are taken.
		if (cardDic.Keys.Count <= num)
		{
			foreach (List<RoleCardInfo> lrc in cardDic.Values)
			{
				returnList.Add(lrc[0]);
			}
		}
		else
		{
			List<RoleCardInfo> returnCardList = new List<RoleCardInfo>();
			foreach (List<RoleCardInfo> lrc in cardDic.Values)
			{
				returnCardList.Add(lrc[0]);
			}
			returnCardList.Sort(new System.Comparison<RoleCardInfo>(this.SortCardByFightValue));
			returnList = returnCardList.GetRange(0, num);
		}
		

		// Slot keys are used as positions starting at 1: a pick already in slot k keeps index k -
		// 1. Every slotted card is removed from the pick list, whether or not it was picked.
		RoleCardInfo[] filterRole = new RoleCardInfo[4];
		foreach (int slotId in Leader.Instance.RoleSlotDict.Keys)
		{
			RoleSlotInfo info = Leader.Instance.RoleSlotDict[slotId] as RoleSlotInfo;
			RoleCardInfo role = info.GetRoleCardInfo();
			if (role == null)
			{
				continue;
			}
			if (returnList.Contains(role))
			{
				filterRole[slotId - 1] = role;
			}
			returnList.Remove(role);
		} 
		
		int defultId = 1;
		// Remaining picks fill the null positions in order. Example: with picks B, A, C, D and A
		// in slot 2, the result is B, A, C, D at indexes 0 to 3.
		foreach (RoleCardInfo addRole in filterRole)
		{
			if (returnList.Count <= 0)
			{
				break;
			}
			if (addRole == null)
			{
				filterRole[defultId - 1] = returnList[0];
				returnList.RemoveAt(0);
			}
			defultId++;
		}
		// The result always has four entries, with null where nothing was placed; picks beyond
		// those four are dropped.
		returnList.Clear();
		returnList.AddRange(filterRole);
		return returnList;
	}


	private int SortCardByFightValue(RoleCardInfo Card1, RoleCardInfo Card2)
	{
		// Base fight value descending, then CardId ascending.
		if (Card1.GetBaseFightValue() > Card2.GetBaseFightValue())
		{
			return -1;
		}
		if (Card1.GetBaseFightValue() < Card2.GetBaseFightValue())
		{
			return 1;
		}
		if (Card1.CardId < Card2.CardId)
		{
			return -1;
		}
		if (Card1.CardId > Card2.CardId)
		{
			return 1;
		}
		return 0;
	}
	
	//!获得当前武将是否是在战斗里面
	public bool IsFightRole(RoleCardInfo Card)
	{
		return Leader.Instance.CardList.Contains(Card);
	}
	
	//! 当前引导学员正在布阵的战斗力
	public int CurLineupFightValue()
	{
		// Sums the cards held in RoleSlotDict. GetTeamFightVal sums CardList instead and also
		// stores its result.
		int FightValue = 0;
		foreach (RoleSlotInfo info in Leader.Instance.RoleSlotDict.Values)
		{
			RoleCardInfo role = info.GetRoleCardInfo();
			if (role != null)
			{
				FightValue += role.GetFightValue();
			}
		}
		return FightValue;
	}
	
	//! 当前阵容的战斗力 
	public int GetTeamFightVal()
	{
		int _FightValue = 0;
		foreach (RoleCardInfo Info in Leader.Instance.CardList)
		{
			_FightValue += Info.GetFightValue();
		}
		
		// The old total is moved to PreFightVal before the new one is stored. Example: FightValue
		// 1000 and a new sum of 1200 give PreFightVal 1000 and FightValue 1200; a second call
		// makes both 1200.
		PreFightVal = FightValue;
		FightValue = _FightValue;
		return FightValue;
	}

	public static void Print(System.Object text)
	{
		Debug.Log(text);
	}
}
