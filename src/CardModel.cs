/*
 * Holds the card currently shown and a few related flags and timers as a lazily created singleton,
 * and builds the list of cards that can be used up when upgrading a given card.
 * GetCardListByQualityCondition takes the player's cards from Leader. It keeps the unlocked ones
 * with the same star level that are not the card itself and are not held for mission submission,
 * then orders them with SortQuality.
 */
using System;
using System.Collections.Generic;
using System.Linq;

public class CardModel
{
    private static CardModel _Instance;
    /// <summary>
    /// 当前显示的卡牌
    /// </summary>
    public int CurShowCardId;
    /// <summary>
    /// 是否正在打电话
    /// </summary>
    public bool IsCalling = false;
    /// <summary>
    /// 升级技能点倒计时
    /// </summary>
    public int SkillPointRemainTime = -1;

    public int SkillTotalTime = 300;

    public int CardUpdateLevelPos = 1;

    public static CardModel Instance
    {
        get
        {
            // Created on first access and then reused; InitData resets fields on this same object
            // but never replaces it.
            if (_Instance == null)
            {
                _Instance = new CardModel();
            }
            return _Instance;
        }
    }

    public void InitData()
    {
        this.CurShowCardId = 0;
        this.IsCalling = false;
        // InitData sets the countdown to 0, while a new instance starts it at -1.
        this.SkillPointRemainTime = 0;
    }

    public List<RoleCardInfo> GetCardListByQualityCondition(RoleCardInfo CardInfo)
    {
        List<RoleCardInfo> CardInfoList = new List<RoleCardInfo>();
        List<RoleCardInfo> HavedCardInfoList = Leader.Instance.GetHerosExpandAssistanceAndFighterCanSameName(false);

        foreach (RoleCardInfo cardinfo in HavedCardInfoList)
        {
            // CardSignId is compared rather than CardId, so other copies sharing the target's
            // CardId still qualify when their CardSignId differs.
            if (cardinfo.IsLock == false //没有上锁
                && cardinfo.StarLevel == CardInfo.StarLevel //星级相同
                && CardInfo.CardSignId != cardinfo.CardSignId //不和自己重复
                && Leader.Instance.RewardMissionCardIdList.Contains(cardinfo.GetCardBagIdToString()) == false //是否在提交任务卡片列表中
                )
            {
                CardInfoList.Add(cardinfo);
            }
        }

        // Ascending order, so the least valuable cards come first: e.g. quality 2 at level 10
        // precedes quality 3 at level 1.
        CardInfoList.Sort(SortQuality);
        return CardInfoList;
    }

    /// <summary>
    /// Returns 0 only when quality, level and CardId all match; List.Sort is unstable, so such
    /// cards keep no guaranteed order.
    /// </summary>
    private int SortQuality(RoleCardInfo Card1, RoleCardInfo Card2)
    {
        if (Card1.QualityLevel < Card2.QualityLevel)
        {
            return -1;
        }
        else if (Card1.QualityLevel > Card2.QualityLevel)
        {
            return 1;
        }
        else
        {
            if (Card1.CurLevel < Card2.CurLevel)
            {
                return -1;
            }
            else if (Card1.CurLevel > Card2.CurLevel)
            {
                return 1;
            }
            else
            {
                if (Card1.CardId < Card2.CardId)
                {
                    return -1;
                }
                else if (Card1.CardId > Card2.CardId)
                {
                    return 1;
                }
                else
                {
                    return 0;
                }
            }
        }
    }
}
