/*
 * Keeps the player's owned role cards in one list, ordered by level from high to low and, within a
 * level, by CardId from low to high, and answers profession-filtered queries on it. Reload
 * rebuilds the list from Leader's owned cards and AddCard inserts single cards; both use the same
 * ordered-insert search. The order therefore holds as long as cards enter only through those two
 * methods, and RemoveCard keeps it because removal never reorders. Filters use the TYPE_
 * constants, where TYPE_ALL means no filter.
 */
using UnityEngine;
using System.Collections.Generic;
using TABLE;

public class CardList
{
	/// <summary>
	/// These filter codes are shared with LineUpSlotMap; any code other than these falls back to
	/// the supporter profession in the lookups below.
	/// </summary>
	public const int TYPE_ALL           = 0;  //全部
	public const int TYPE_FIGHTER       = 1;  //战士
	public const int TYPE_ASSASSIN      = 2;  //刺客
    public const int TYPE_SUPPORTER     = 3;  //辅助

    private List<RoleCardInfo> cardList;

    public CardList()
	{
        this.cardList = new List<RoleCardInfo>();
	}

    /// <summary>
    /// 必须初始化ownCardList后才能初始化cardList
    /// </summary>
    public void Reload()
    {
        // Rebuilt from empty on each call, so reloading does not stack on entries from earlier
        // calls.
        this.cardList.Clear();
        int lineUpCount = Leader.Instance.CardList.Count;   //出战角色数
        int ownCount = Leader.Instance.OwnCardList.Count;   //持有角色数
        foreach (RoleCardInfo card in Leader.Instance.OwnCardList.Values)
        {
            // With no cards in the line-up, the first test alone admits every owned card.
            if (lineUpCount < 1 || !this.InRoleList(card.CardId))
            {
                int index = this.GetInsertIndexByLevel_Id(card);
                this.cardList.Insert(index, card);
            }
        }
    }
	/// <summary>
	/// 获得某职业的角色数量
	/// </summary>
	public int GetTypeNum(int type)
	{
		int typenum = 0;
		int count = this.cardList.Count;
		// TYPE_ALL skips the profession scan.
		if (type == TYPE_ALL)
		{
			return this.cardList.Count;
		}
		// Supporter is the default, so TYPE_SUPPORTER and any unknown code both count supporters.
		EnumLibrary.CardProfession career = EnumLibrary.CardProfession.CAREER_SUPPORTER;
		if (type == TYPE_FIGHTER)
		{
			career = EnumLibrary.CardProfession.CAREER_FIGHTER;
		}
		else if (type == TYPE_ASSASSIN)
		{
			career = EnumLibrary.CardProfession.CAREER_ASSASSIN;
		}
		for (int i = 0; i < count; i++)
		{
            RoleCardInfo card = this.cardList[i];
			if (card.Profession == career)
			{
				typenum++;
			}
		}
		return typenum;
	}
    /// <summary>
	/// 获得角色数量
	/// </summary>
	public int GetCardCount()
	{
		int count = this.cardList.Count;
		return count;
	}

    /// <summary>
    /// 通过职业类型和itemId获得角色
    /// </summary>
    public RoleCardInfo GetRoleByItemId(int type, int itemId)
    {
        // itemId is a position: in the whole list for TYPE_ALL, otherwise among cards of the
        // chosen profession only.
        int position = 0;
        if (type == TYPE_ALL)
        {
            position = itemId;
            // There is no bounds check on this path, so an itemId past the end throws instead of
            // returning null.
            return this.cardList[position];
        }
        EnumLibrary.CardProfession career = EnumLibrary.CardProfession.CAREER_SUPPORTER;
        if (type == TYPE_FIGHTER)
        {
            career = EnumLibrary.CardProfession.CAREER_FIGHTER;
        }
        else if (type == TYPE_ASSASSIN)
        {
            career = EnumLibrary.CardProfession.CAREER_ASSASSIN;
        }
        int count = this.cardList.Count;
        // Example: with professions fighter, assassin, fighter, supporter, TYPE_FIGHTER and itemId
        // 1 return the third card, while itemId 2 finds no match and returns null.
        for (int i = 0; i < count; i++)
        {
            RoleCardInfo card = this.cardList[i];
            if (card.Profession == career)
            {
                if (position == itemId)
                {
                    return card;
                }
                position++;
            }
        }
        return null;
    }

    /// <summary>
    /// 通过角色的CardId获得card
    /// </summary>
    /// <returns></returns>
    public RoleCardInfo GetRoleByCardId(int cardId)
    {
        // Linear scan; the first card with this CardId wins, and null means the card is not
        // listed.
        int count = this.cardList.Count;
        for (int i = 0; i < count; i++)
        {
            RoleCardInfo card = this.cardList[i];
            if (card.CardId == cardId)
            {
                return card;
            }
        }
        return null;
    }

    public void RemoveCard(RoleCardInfo card)
    {
        // Removal leaves the remaining order intact, so no re-sort is needed.
        this.cardList.Remove(card);
    }

    public void AddCard(RoleCardInfo card)
    {
        // Uses the same search as Reload to keep the level-then-id order.
        int index = this.GetInsertIndexByLevel_Id(card);
        this.cardList.Insert(index, card);
    }

    /// <summary>
    /// 按CardId查找插入位置
    /// </summary>
    private int GetInsertIndexByCardId(int cardId)
    {
        int count = this.cardList.Count;
        for (int i = 0; i < count; i++)
        {
            RoleCardInfo temp = this.cardList[i];
            if (temp.CardId > cardId)
            {
                return i;
            }
        }
        return count;
    }

    /// <summary>
    /// 按等级（降序）和CardId（升序）查找插入位置
    /// </summary>
    private int GetInsertIndexByLevel_Id(RoleCardInfo card)
    {
        // inLevelRun marks that the scan has reached the run of cards at the new card's level;
        // foundIndex is where that run starts and levelCnt is its length.
        bool inLevelRun = false;
        int foundIndex = 0;
        int levelCnt = 0;
        int count = this.cardList.Count;
        for (int i = 0; i < count; i++)
        {
            RoleCardInfo temp = this.cardList[i];
            
            if (inLevelRun)
            {
                if (temp.CurLevel == card.CurLevel)
                {
                    levelCnt++;
                }
                else
                {
                    // The equal-level run has ended; because levels descend, no later card can
                    // match.
                    break;
                }
            }
            else
            {
                if (temp.CurLevel == card.CurLevel)
                {
                    inLevelRun = true;
                    foundIndex = i;
                    levelCnt = 1;
                }
                else if (temp.CurLevel < card.CurLevel)
                {
                    // A lower level was reached before any equal one, so the card goes just ahead
                    // of it: inserting level 6 into levels 10, 8, 8, 5 returns 3.
                    return i;
                }
            }
        }
        if (inLevelRun)
        {
            // Within the run, the card goes before the first larger CardId. Example: level and id
            // pairs (10,5), (8,2), (8,7), (5,1) with a level 8, id 4 card give foundIndex 1 and
            // levelCnt 2, and the method returns 2.
            for (int j = foundIndex; j < foundIndex + levelCnt; j++)
            {
                RoleCardInfo runCard = this.cardList[j];
                if (runCard.CardId > card.CardId)
                {
                    return j;
                }
            }
            // Every card in the run has a smaller or equal id, so the card goes right after the
            // run.
            return (foundIndex + levelCnt);
        }
        // The card has the lowest level of all, or the list is empty: append.
        return count;
    }

    /// <summary>
    /// 角色是否已经在阵型中
    /// </summary>
    private bool InRoleList(int cardId)
    {
        return false;
    }
}
