/*
 * Holds the player's hero cards for exploration. initRoleData copies the owned cards into one full
 * list and three profession lists, each ordered owned-first, then by specialty count, then by
 * quality. recommendBattle fetches the owned cards again, orders them against the quality of the
 * destination named by static m_iDstId, and copies the leading card ids into useHeroIdList. Both
 * orderings read static tables from GameData, so m_iDstId must be set before a recommendation is
 * made.
 */
using UnityEngine;
using EnumLibrary;
using System.Collections.Generic;

public class HunterExploreDataModel
{
	#region Property
	//目的地其自身Id (stypeId)
	public static int m_iDstId;

	#region 已拥有卡牌
	//已拥有卡牌(原始顺序)
	public List<RoleCardInfo> OwnCardList = new List<RoleCardInfo>();
	#endregion

	#region 全部卡牌
	//全部卡牌(按照司职，品质，特长技升序降序筛选出来的)
	public List<RoleCardInfo> AllCardList = new List<RoleCardInfo>();
	//全部卡牌职业为猎手的卡牌
	public List<RoleCardInfo> AllCardFighterList = new List<RoleCardInfo>();
	//全部卡牌职业为杀手的卡牌
	public List<RoleCardInfo> AllCardAssassinList = new List<RoleCardInfo>();
	//全部卡牌职业为游侠的卡牌
	public List<RoleCardInfo> AllCardSupporterList = new List<RoleCardInfo>();

	#endregion

	//当前派遣选中英雄列表
	public List<int> useHeroIdList = new List<int>();

	#endregion

	/// <summary>
	/// Created on the first read of Instance and kept afterwards, so the card lists and
	/// useHeroIdList keep their contents between visits until InitData or initRoleData clears them.
	/// </summary>
	private static HunterExploreDataModel _Instance = null;
	public static HunterExploreDataModel Instance
	{
		get
		{ 
			if( _Instance == null )
			{
				_Instance = new HunterExploreDataModel();
			}
			return _Instance;
		}
	}

	public HunterExploreDataModel()
	{
	}

	/// <summary>
	/// 每次进入猎人探险模块时进行初始化数据
	/// </summary>
	public void InitData()
	{
		// Clears the card lists only; useHeroIdList and the static m_iDstId keep their values.
		OwnCardList.Clear();
		AllCardList.Clear();
		AllCardFighterList.Clear();
		AllCardAssassinList.Clear();
		AllCardSupporterList.Clear();
	}

	//根据最低品质等级计算指定数量卡牌
	public int getCardCountReachQualityLevel(int _QualityLevel)
	{
		// Counts the cards whose QualityLevel is at least _QualityLevel.
		int counterTemp = 0;

		for (int i = 0 ; i < OwnCardList.Count ; i++)
		{
			if (OwnCardList[i] != null && OwnCardList[i].QualityLevel >= _QualityLevel)
			{
				counterTemp++;
			}
		}

		return counterTemp;
	}

	//按照当前推荐出战英雄阵法排序
	public void recommendBattle(int _battleCount)
	{
		//清空上次的推荐数量
		useHeroIdList.Clear();

		// OwnCardList is replaced with Leader's current list and reordered in place by the
		// recommendation comparator, which also reads m_iDstId, so the destination must be chosen
		// first.
		OwnCardList.Clear();
		OwnCardList = Leader.Instance.GetOwnCardList ();
		OwnCardList.Sort(sortHunterExploreRecommendBattleCompare);

		// The record is cast with as, so a record of another type becomes null here and reading
		// Quality then throws.
		int dstLevelTemp =  (GameData.Instance.HunterExploreDstDictionary[HunterExploreDataModel.m_iDstId] as HunterExploreDstItem).Quality;
		int reachLevelCounterTemp = getCardCountReachQualityLevel (dstLevelTemp);

		if (OwnCardList.Count < _battleCount &&
		   	reachLevelCounterTemp >= _battleCount)
		{
			foreach (RoleCardInfo tempCard in OwnCardList) 
			{
				//设置下次使用的英雄Id
				useHeroIdList.Add(tempCard.CardId);
			}
		}
		else
		{
			// Clamps the request to the counted cards: asking for 5 with 3 counted sets
			// _battleCount to 3, so the loop reads indices 0 to 2 and never runs past the end of
			// OwnCardList.
			if (_battleCount > reachLevelCounterTemp)
			{
				_battleCount = reachLevelCounterTemp;
			}

			for (int i = 0 ; i < _battleCount ; i++)
			{
				RoleCardInfo tempCard = OwnCardList[i];
				
				//设置下次使用的英雄Id
				useHeroIdList.Add(tempCard.CardId);
			}
		}
	}

	//获取当前options工作后，选择的特长
	private static int getSpecialtyCount(string _str)
	{
		//多少个逗号就有多少中特长（初始值为1，含0个逗号）
		int counter = 1;

		// Each comma found adds one and the search resumes just after it; for "2,5,7" the count
		// goes 1, 2, 3. A null string throws from IndexOf.
		int offSetTemp = 0;
		while (true)
		{
			int commaIndexTemp = _str.IndexOf(",", offSetTemp);
			if (commaIndexTemp != -1)
			{	
				counter++;
				offSetTemp = commaIndexTemp + 1;
			}else
			{
				break;
			}
		}

		return counter;
	}

	//获取羁绊指定英雄后的数量
	public static int getFettersCount(int _cardId)
	{
		int counterTemp = 0;

		foreach (HunterExploreFettersItem item in GameData.Instance.HunterExploreFettersDictionary.Values) 
		{
			// Substring match on the HeroId text, so an entry counts once however many times the
			// id appears in it.
			int foundIndex = item.HeroId.IndexOf (_cardId.ToString (), 0);
			if (foundIndex != -1)
			{
				counterTemp++;
			}
		}

		return counterTemp;
	}

	//每次猎人探险相关模块显示时，需要进行的初始化工作
	public void initRoleData()
	{
		// Rebuilt from scratch on each call, so calling it twice does not duplicate cards.
		AllCardList.Clear ();
		AllCardFighterList.Clear ();
		AllCardAssassinList.Clear ();
		AllCardSupporterList.Clear ();

		// Cards whose Profession is none of the three go only into AllCardList.
		foreach (RoleCardInfo role in Leader.Instance.OwnCardList.Values) 
		{
			AllCardList.Add (role);
			if (role.Profession == CardProfession.CAREER_FIGHTER)
			{
				AllCardFighterList.Add (role);
			}else if (role.Profession == CardProfession.CAREER_ASSASSIN)
			{
				AllCardAssassinList.Add(role);
			}else if (role.Profession == CardProfession.CAREER_SUPPORTER)
			{
				AllCardSupporterList.Add(role);
			}
		}

		//排序
		AllCardList.Sort(sortHunterExploreRoleCompare);
		AllCardFighterList.Sort(sortHunterExploreRoleCompare);
		AllCardAssassinList.Sort(sortHunterExploreRoleCompare);
		AllCardSupporterList.Sort(sortHunterExploreRoleCompare);
	}

	#region 排序函数
	//按照英雄自身特长值排列
	private static int sortHunterExploreRecommendBattleCompare(RoleCardInfo obj1, RoleCardInfo obj2)
	{
		// A negative result puts obj1 earlier; a null card sorts before a non-null one.
		int judgeValueTemp = 1;
		if (obj1 == null && obj2 == null)
		{ 
			return 0;
		}else if (obj1 != null && obj2 == null)
		{ 
			return 1;
		}else if (obj1 == null && obj2 != null)
		{
			return -1;
		}
		
		//目的地的品质 (已经在猎人探险目的地界面得到修改)
		int dstLevelTemp = (GameData.Instance.HunterExploreDstDictionary[HunterExploreDataModel.m_iDstId] as HunterExploreDstItem).Quality;

		HunterExploreSpecialtyItem HunterExploreSpecialtyItemTemp = null;
		HunterExploreSpecialtyItem HunterExploreSpecialtyItemTemp1 = null;

		// A card above the destination quality comes before one below it; when either card equals
		// the destination quality this step decides nothing. Example: destination 3, qualities 4
		// and 2 give -1, so the 4 leads.
		if (obj1.QualityLevel > dstLevelTemp && obj2.QualityLevel < dstLevelTemp) 
		{
			return -1;
		}else if (obj1.QualityLevel < dstLevelTemp && obj2.QualityLevel > dstLevelTemp) 
		{
			return 1;
		}

		// A card with no specialty record is placed ahead of the other card at this step.
		if (GameData.Instance.HunterExploreSpecialtyDictionary.ContainsKey (obj1.CardId))
		{
			HunterExploreSpecialtyItemTemp = GameData.Instance.HunterExploreSpecialtyDictionary [obj1.CardId] as HunterExploreSpecialtyItem;
		}else
		{
			return GameData.Instance.HunterExploreSpecialtyDictionary.ContainsKey (obj2.CardId) ? -1 : 0;
		}
		
		if (GameData.Instance.HunterExploreSpecialtyDictionary.ContainsKey (obj2.CardId))
		{
			HunterExploreSpecialtyItemTemp1 = GameData.Instance.HunterExploreSpecialtyDictionary [obj2.CardId] as HunterExploreSpecialtyItem;
		}else
		{
			return 1;
		}
		
		//英雄自身工作数量
		int workCounter1Temp = getSpecialtyCount (HunterExploreSpecialtyItemTemp.goodType);
		//需要比较的英雄自身工作数量
		int workCounter2Temp = getSpecialtyCount (HunterExploreSpecialtyItemTemp1.goodType);
		
		//比较同一工作
		if (workCounter1Temp > workCounter2Temp)
		{
			// More comma-separated specialties rank first, then higher QualityLevel, then more
			// bond entries from getFettersCount.
			return -1;
		}else if (workCounter1Temp < workCounter2Temp)
		{
			return 1;
		}
		
		//高于目的地某一品质的按照当前英雄品质顺序排列
		if (obj1.QualityLevel > obj2.QualityLevel)
		{
			return -1;
		}else if (obj1.QualityLevel < obj2.QualityLevel)
		{
			return 1;
		}

		//按照羁绊数量排序
		int FetterCounter1Temp = HunterExploreDataModel.getFettersCount (obj1.CardId);
		int FetterCounter2Temp = HunterExploreDataModel.getFettersCount (obj2.CardId);

		//比较羁绊数量
		if (FetterCounter1Temp > FetterCounter2Temp)
		{
			return -1;
		}else if (FetterCounter1Temp < FetterCounter2Temp)
		{
			return 1;
		}

		return 0;
	}

	/// <summary>
	/// Orders the display lists: cards Leader reports as owned come first, then more specialties,
	/// then higher QualityLevel. It uses the same sign convention and null handling as the
	/// recommendation comparator.
	/// </summary>
	private static int sortHunterExploreRoleCompare(RoleCardInfo obj1, RoleCardInfo obj2)
	{
		int judgeValueTemp = 1;
		if (obj1 == null && obj2 == null)
		{ 
			return 0;
		}else if (obj1 != null && obj2 == null)
		{ 
			return 1;
		}else if (obj1 == null && obj2 != null)
		{
			return -1;
		}
		
		//第一张卡牌的拥有数量
		List<RoleCardInfo> card1TempList = Leader.Instance.GetCardListFromOwnListByCardId (obj1.CardId);

		//第二张卡牌的拥有数量
		List<RoleCardInfo> card2TempList = Leader.Instance.GetCardListFromOwnListByCardId (obj2.CardId);

		//英雄是否拥有
		if (card1TempList.Count > 0 && card2TempList.Count == 0)
		{
			// Ownership is the count Leader returns for the CardId; any count above zero counts as
			// owned.
			return -1;
		}else if (card1TempList.Count == 0 && card2TempList.Count > 0)
		{
			return 1;
		}

		HunterExploreSpecialtyItem HunterExploreSpecialtyItemTemp = null;
		HunterExploreSpecialtyItem HunterExploreSpecialtyItemTemp1 = null;
		
		if (GameData.Instance.HunterExploreSpecialtyDictionary.ContainsKey (obj1.CardId))
		{
			HunterExploreSpecialtyItemTemp = GameData.Instance.HunterExploreSpecialtyDictionary [obj1.CardId] as HunterExploreSpecialtyItem;
		}else
		{
			return GameData.Instance.HunterExploreSpecialtyDictionary.ContainsKey (obj2.CardId) ? 1 : 0;
		}
		
		if (GameData.Instance.HunterExploreSpecialtyDictionary.ContainsKey (obj2.CardId))
		{
			HunterExploreSpecialtyItemTemp1 = GameData.Instance.HunterExploreSpecialtyDictionary [obj2.CardId] as HunterExploreSpecialtyItem;
		}else
		{
			return -1;
		}
		
		//英雄自身工作数量
		int workCounter1Temp = getSpecialtyCount (HunterExploreSpecialtyItemTemp.goodType);
		//需要比较的英雄自身工作数量
		int workCounter2Temp = getSpecialtyCount (HunterExploreSpecialtyItemTemp1.goodType);
		
		//比较同一工作
		if (workCounter1Temp > workCounter2Temp)
		{
			// Equal specialty counts fall through to the quality comparison below.
			return -1;
		}else if (workCounter1Temp < workCounter2Temp)
		{
			return 1;
		}

		//按照英雄品质顺序排列
		if (obj1.QualityLevel > obj2.QualityLevel)
		{
			return -1;
		}
		if (obj1.QualityLevel < obj2.QualityLevel)
		{
			return 1;
		}
		
		return 0;
	}
	#endregion
}
