/*
 * Builds and orders the lists of owned hero cards offered when choosing heroes for a bounty
 * mission. copyOwnCardData copies the leader's cards into one full list and three per-profession
 * lists. getShowableRoleCardList drops cards whose CardId is already taken by another copy, either
 * on a mission or among the selected mission's temporary picks. Both sort with one comparison that
 * reads the mission at RwMissionDataModel.m_selCurDataId, so that index must point into the
 * mission list before either is called.
 */
using System;
using System.Collections.Generic;

internal class RwMissionRoleDataModel
{

    private static RwMissionRoleDataModel _Instance;

    /// <summary>
    /// Copy of all owned cards, filled and sorted by copyOwnCardData; getCardInfoByCardId searches
    /// only this list.
    /// </summary>
    public List<RoleCardInfo> OwnCardList = new List<RoleCardInfo>();
    /// <summary>
    /// Result list reused by every getShowableRoleCardList call: callers get this same object,
    /// which the next call clears and refills.
    /// </summary>
    public List<RoleCardInfo> OwnShowableCardList = new List<RoleCardInfo>();
    public List<RoleCardInfo> OwnCardFighterList = new List<RoleCardInfo>();
    public List<RoleCardInfo> OwnCardAssassinList = new List<RoleCardInfo>();
    public List<RoleCardInfo> OwnCardSupporterList = new List<RoleCardInfo>();

    public RwMissionRoleDataModel()
    {
    }

    public static RwMissionRoleDataModel Instance
    {
        get
        {
            if (_Instance == null)
            {
                _Instance = new RwMissionRoleDataModel();
            }
            return _Instance;
        }
    }

    public void InitData()
    {
        // Instance now returns a new model with empty lists, while the clear below acts on the old
        // object, seen only by callers that still hold it.
        _Instance = new RwMissionRoleDataModel();
        this.OwnShowableCardList.Clear();
    }

    public RoleCardInfo getCardInfoByCardId(int _cardId)
    {
        // Returns the first card with this CardId, or null if there is none or copyOwnCardData has
        // not run.
        for (int i = 0; i < this.OwnCardList.Count; i++)
        {
            if (this.OwnCardList[i].CardId == _cardId)
            {
                return this.OwnCardList[i];
            }
        }

        return null;
    }

    public List<RoleCardInfo> getShowableRoleCardList()
    {
        this.OwnShowableCardList.Clear();
        int index = RwMissionDataModel.Instance.m_selCurDataId;
        // A card that is busy itself stays in the list, and the comparison sorts it to the end;
        // only other copies of a busy or temporarily picked CardId are dropped.
        foreach (RoleCardInfo cardInfo in Leader.Instance.OwnCardList.Values)
        {
            if (!RwMissionDataModel.Instance.isSameCardIdBattleInMission(cardInfo.GetCardBagIdToString()) 
                && !RwMissionDataModel.Instance.isSameCardIdUpTempInMission(cardInfo.GetCardBagIdToString(), index))
            {
                this.OwnShowableCardList.Add(cardInfo);
            }
        }

        this.OwnShowableCardList.Sort(sortRwMissionRoleCompare);

        return this.OwnShowableCardList;
    }



    /// <summary>
    /// Maps the profession to 1 for fighter, 2 for assassin and 3 for anything else, and returns 0
    /// when the CardId is not in OwnCardList.
    /// </summary>
    public int getCardProfession(int _cardId)
    {
        RoleCardInfo cardInfo = getCardInfoByCardId(_cardId);
        if (cardInfo == null)
        {
            return 0;
        }

        if (cardInfo.Profession == EnumLibrary.CardProfession.CAREER_FIGHTER)
        {
            return 1;
        }
        else if (cardInfo.Profession == EnumLibrary.CardProfession.CAREER_ASSASSIN)
        {
            return 2;
        }
        else
        {
            return 3;
        }

    }

    public void copyOwnCardData()
    {
        OwnCardList.Clear();
        OwnCardFighterList.Clear();
        OwnCardAssassinList.Clear();
        OwnCardSupporterList.Clear();
        // Cards of a profession outside the three checked go only into OwnCardList.
        foreach (RoleCardInfo cardInfo in Leader.Instance.OwnCardList.Values)
        {
            OwnCardList.Add(cardInfo);
            if (cardInfo.Profession == EnumLibrary.CardProfession.CAREER_FIGHTER)
            {
                OwnCardFighterList.Add(cardInfo);
            }
            else if (cardInfo.Profession == EnumLibrary.CardProfession.CAREER_ASSASSIN)
            {
                OwnCardAssassinList.Add(cardInfo);
            }
            else if (cardInfo.Profession == EnumLibrary.CardProfession.CAREER_SUPPORTER)
            {
                OwnCardSupporterList.Add(cardInfo);
            }

        }

        OwnCardList.Sort(sortRwMissionRoleCompare);
        OwnCardFighterList.Sort(sortRwMissionRoleCompare);
        OwnCardAssassinList.Sort(sortRwMissionRoleCompare);
        OwnCardSupporterList.Sort(sortRwMissionRoleCompare);
    }


    /// <summary>
    /// Orders cards for the selected mission. Nulls come first, and cards out on a mission or
    /// picked temporarily come after free ones. Next, cards at or above the mission's HunterLevel
    /// come before those below it, then higher StarLevel, higher QualityLevel, higher CurLevel and
    /// lower CardId. Pairs tied on every key return result, which is 0.
    /// </summary>
    static private int sortRwMissionRoleCompare(RoleCardInfo obj1, RoleCardInfo obj2)
    {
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
        // m_selCurDataId must index rwMissionDataList, and that mission's missionId must be a key
        // of RewardMissionDictionary.
        int index = RwMissionDataModel.Instance.m_selCurDataId;
        RwMissionDataModel.RwMissionData tempRwMissionData = RwMissionDataModel.Instance.rwMissionDataList[index];

        RewardMissionInfoItem rewardMissionInfoItem;
        rewardMissionInfoItem = GameData.Instance.RewardMissionDictionary[tempRwMissionData.missionId] as RewardMissionInfoItem;

        //判断是否正使用
        if (RwMissionDataModel.Instance.isBattleInMission(obj1.GetCardBagIdToString()) || tempRwMissionData.isUserTmpInMission(obj1.GetCardBagIdToString()))
        {
            if (!RwMissionDataModel.Instance.isBattleInMission(obj2.GetCardBagIdToString()) && !tempRwMissionData.isUserTmpInMission(obj2.GetCardBagIdToString()))
            {
                return 1;
            }
        }

        if (RwMissionDataModel.Instance.isBattleInMission(obj2.GetCardBagIdToString()) || tempRwMissionData.isUserTmpInMission(obj2.GetCardBagIdToString()))
        {
            if (!RwMissionDataModel.Instance.isBattleInMission(obj1.GetCardBagIdToString()) && !tempRwMissionData.isUserTmpInMission(obj1.GetCardBagIdToString()))
            {
                return -1;
            }
        }


        // With HunterLevel 20, a level 25 card returns -1 against a level 15 card even if the
        // level 15 card has more stars.
        if (obj1.CurLevel >= rewardMissionInfoItem.HunterLevel && obj2.CurLevel < rewardMissionInfoItem.HunterLevel)
        {
            return -1;
        }

        if (obj2.CurLevel >= rewardMissionInfoItem.HunterLevel && obj1.CurLevel < rewardMissionInfoItem.HunterLevel)
        {
            return 1;
        }

        // Both branches use the same tie order, so meeting the level matters only when exactly one
        // card meets it. For example, a level 25 three-star card and a level 30 four-star card
        // both meet 20, and the four-star card goes first.
        if (obj1.CurLevel >= rewardMissionInfoItem.HunterLevel && obj2.CurLevel >= rewardMissionInfoItem.HunterLevel)
        {
            if (obj1.StarLevel > obj2.StarLevel)
            {
                return -1;
            }
            else if (obj1.StarLevel < obj2.StarLevel)
            {
                return 1;
            }
            else
            {
                if (obj1.QualityLevel > obj2.QualityLevel)
                {
                    return -1;
                }
                else if (obj1.QualityLevel < obj2.QualityLevel)
                {
                    return 1;
                }
                else if (obj1.CurLevel > obj2.CurLevel)
                {
                    return -1;
                }
                else if (obj1.CurLevel < obj2.CurLevel)
                {
                    return 1;
                }
                else
                {
                    if (obj1.CardId > obj2.CardId)
                    {
                        return 1;
                    }
                    else if (obj1.CardId < obj2.CardId)
                    {
                        return -1;
                    }
                }
            }
        }
        else
        {
            if (obj1.StarLevel > obj2.StarLevel)
            {
                return -1;
            }
            else if (obj1.StarLevel < obj2.StarLevel)
            {
                return 1;
            }
            else
            {
                if (obj1.QualityLevel > obj2.QualityLevel)
                {
                    return -1;
                }
                else if (obj1.QualityLevel < obj2.QualityLevel)
                {
                    return 1;
                }
                else if (obj1.CurLevel > obj2.CurLevel)
                {
                    return -1;
                }
                else if (obj1.CurLevel < obj2.CurLevel)
                {
                    return 1;
                }
                else
                {
                    if (obj1.CardId > obj2.CardId)
                    {
                        return 1;
                    }
                    else if (obj1.CardId < obj2.CardId)
                    {
                        return -1;
                    }
                }
            }


        }
        return result;


    }

}
