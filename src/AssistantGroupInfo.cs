/*
 * One helper-team slot, plus helpers that write slots into Leader.Instance and look up cards in
 * its helper card list.
 */
using UnityEngine;

// 类--助阵

public class AssistantGroupInfo
{
	public long CardId; // 卡片/空卡位--1
	public int SlotNum; // 解锁卡槽ID 
	public int If_unlock;	// 是否解锁  0.已解锁 1.未解锁
	
	public AssistantGroupInfo()
	{
	}
	
	/// <summary>
	/// Fills a separate new object rather than this one and stores it under the slot number.
	/// long.Parse throws on a non-numeric id.
	/// </summary>
	public void InitAssistantGroupInfo(string _cardId, int _slot, int _if_unlock)
	{
		long _card_id = long.Parse(_cardId);
		AssistantGroupInfo info = new AssistantGroupInfo();
		if(info != null){
			info.CardId = _card_id;
			info.SlotNum = _slot;
			info.If_unlock = _if_unlock;
			
			Leader.Instance.mAssistantGroupDict[_slot] = info;
			
			if(_card_id != -1 && Leader.Instance.OwnCardList.ContainsKey(_card_id.ToString()))
			{
				Leader.Instance.AssistantGroupCardIdList.Add(Leader.Instance.OwnCardList[_card_id.ToString()]);
			}
		}
	}
	
	/// <summary>
	/// Returns the last match, or a new RoleCardInfo with CardId 0 if nothing matches; with an
	/// empty list the id is never parsed.
	/// </summary>
	public RoleCardInfo getRoleCardInfoByCardId(string _cardId)
	{
		RoleCardInfo resInfo = new RoleCardInfo();
		resInfo.CardId = 0;
		foreach(RoleCardInfo info in Leader.Instance.AssistantGroupCardIdList)
		{
			if(info.CardSignId == long.Parse(_cardId))
			{
				resInfo = info;
			}
		}
		
		return resInfo;
	}
}
