/*
 * One lineup slot that owns a card id and an equipment id per part type. It keeps
 * Leader.Instance.CardList, the card's equipment and each EquipInfo's heroTpId in step as cards
 * and equipment move, and zero in either field means empty. Equipment ids belong to the slot:
 * RemoveRole strips them from the outgoing card but keeps them, and BindRole applies them to the
 * incoming card. InitRoleSlotInfo works the other way, copying the card's own equipment into the
 * slot.
 */
using System.Collections.Generic;

public class RoleSlotInfo
{
    public const int NONE_ROLE_CARD_INFO = 0;
    public const long NONE_EQUIP = 0L;

    //英雄
    public long CardId;
    //每一个装备位的装备ID：Key EquipPartyo（1.2.3.4）, Value equipId
    public Dictionary<int, long> EquipIdDict;

    public RoleSlotInfo()
    {
        CardId = NONE_ROLE_CARD_INFO;
        EquipIdDict = new Dictionary<int, long>();
    }

    public string GetCardBagIdToString()
    {
        return CardId.ToString();
    }

    /// <summary>
    /// Acts only when the card is in the leader's owned list; an unknown id leaves the slot as it
    /// was. When several items share a part type, the later one overwrites the earlier.
    /// </summary>
    public void InitRoleSlotInfo(string _cardId, byte _pos)
    {
        RoleCardInfo roleCardInfo = Leader.Instance.GetCardFromOwnListById(_cardId);
        if (roleCardInfo != null)
        {
            CardId = long.Parse(_cardId);
            roleCardInfo.Position = _pos;

            if (!Leader.Instance.CardList.Contains(roleCardInfo))
            {
                Leader.Instance.CardList.Add(roleCardInfo);
            }

            for (int i = 0; i < roleCardInfo.EquipList.Count; i++)
            {
                EquipInfo equipInfo = roleCardInfo.EquipList[i];
                EquipIdDict[equipInfo.GetEquipPartType()] = equipInfo.EquipId;
            }
        }
    }

    #region Contains
    //该空位是否有副将
    public bool ContainsRole()
    {
        return CardId != NONE_ROLE_CARD_INFO;
    }

    //该空位的这个装备位是否有装备
    public bool ContainsEquip_EquipSlot(int _equipPartTy)
    {
        if (!EquipIdDict.ContainsKey(_equipPartTy))
        {
            return false;
        }
        return EquipIdDict[_equipPartTy] != NONE_EQUIP;
    }
    #endregion

    #region Getter
    //取得该空装备位卡牌
    public RoleCardInfo GetRoleCardInfo()
    {
        return ContainsRole() ? Leader.Instance.GetCardFromOwnListById(CardId.ToString()) : null;
    }

    //获取该空装备位，该装备装备位的装备
    public EquipInfo GetEquipInfo(int _equipPartTy)
    {
        return ContainsEquip_EquipSlot(_equipPartTy) ? getEquipInfo(EquipIdDict[_equipPartTy]) : null;
    }
    #endregion

    #region 绑定装备
    /// <summary>
    /// equipId must exist in Leader.Instance.AllEquipData, because the result of getEquipInfo is
    /// used without a null check.
    /// </summary>
    public void BindEquip(int _equipPartTy, long _equipId)
    {
        EquipInfo slotEquipInfo = getEquipInfo(_equipId);

        //如果这件装备已经在别的位置，把装备数据放到这里
        if (slotEquipInfo.heroTpId > NONE_ROLE_CARD_INFO && slotEquipInfo.heroTpId != CardId)        
        {                                                                                           
            foreach (RoleSlotInfo slotInfo in Leader.Instance.RoleSlotDict.Values)                  
            {                                                                                       
                if (slotInfo.ContainsRole() && slotInfo.GetRoleCardInfo().CardSignId == slotEquipInfo.heroTpId)
                {                                                                                   
                    slotInfo.RemoveEquip(slotEquipInfo.GetEquipPartType());
                    break;                                                                          
                }                                                                                   
            }                                                                                       
        }

        //防止该卡牌上该位置有装备
        if (EquipIdDict.ContainsKey(_equipPartTy))                                                  
        {                                                                                           
            RemoveEquip(_equipPartTy);         
        } 
        else
        {
            EquipIdDict.Add(_equipPartTy, NONE_EQUIP);
        }

        EquipIdDict[_equipPartTy] = _equipId;

        // The item then records this slot's CardId as its holder.
        slotEquipInfo.SettingheroTpId(CardId);                                                    
    }

    public void BindEquip_Lua(int _equipPartTy, string _strEquipId)
    {
        BindEquip(_equipPartTy, long.Parse(_strEquipId));
    }

    public void RemoveEquip(int _equipPartTy)
    {
        // Does nothing for a part that was never set or that already holds NONE_EQUIP.
        if (EquipIdDict.ContainsKey(_equipPartTy) && EquipIdDict[_equipPartTy] != NONE_EQUIP)
        {
            long equipId = EquipIdDict[_equipPartTy];
            EquipIdDict[_equipPartTy] = NONE_EQUIP;

            EquipInfo equipInfo = getEquipInfo(equipId);
            equipInfo.SettingheroTpId(-1);
        }
    }
    #endregion

    #region 绑定副将
    public void BindRole(string _cardId)
    {
        //先移除原来的
        RemoveRole();

        // If the card is not owned, the slot is left empty, since RemoveRole has already cleared
        // CardId.
        RoleCardInfo cardInfo = Leader.Instance.GetCardFromOwnListById(_cardId);
        if (cardInfo != null)
        {
            CardId = long.Parse(_cardId);

            if (!Leader.Instance.CardList.Contains(cardInfo))
            {
                Leader.Instance.CardList.Add(cardInfo);
            }
            // Entries that getEquipInfo cannot resolve are skipped.
            foreach (long equipId in EquipIdDict.Values)
            {
                EquipInfo equipInfoData = getEquipInfo(equipId);
                if (equipInfoData != null)
                {
                    cardInfo.AddEquip(equipInfoData, false);
                }
            }
        }
    }

    public void RemoveRole()
    {
        // The card is looked up before CardId is reset, and CardId is cleared even when that
        // lookup fails.
        if (CardId != NONE_ROLE_CARD_INFO)
        {
            RoleCardInfo cardInfo = Leader.Instance.GetCardFromOwnListById(CardId.ToString());
            CardId = NONE_ROLE_CARD_INFO;
            if (cardInfo != null)
            {
                Leader.Instance.CardList.Remove(cardInfo);

                foreach (long equipId in EquipIdDict.Values)
                {
                    EquipInfo equipInfoData = getEquipInfo(equipId);
                    if (equipInfoData != null)
                    {
                        cardInfo.RemoveEquip(equipInfoData, false);
                    }
                }
            }
        }
    }
    #endregion

    //设置副将占位
    public void SetPosition(byte _position)
    {
        // Has no effect when the slot is empty or its card is no longer in the owned list.
        RoleCardInfo cardInfo = GetRoleCardInfo();
        if (cardInfo != null)
        {
            cardInfo.Position = _position;
        }
    }

    /// <summary>
    /// Equipment is keyed by the id's decimal string; a missing key, or a value that is not an
    /// EquipInfo, yields null.
    /// </summary>
    private EquipInfo getEquipInfo(long _equipId)
    {
        string equipBagId = _equipId.ToString();

        if (Leader.Instance.AllEquipData.ContainsKey(equipBagId))
        {
            return Leader.Instance.AllEquipData[equipBagId] as EquipInfo;
        }

        return null;
    }
}
