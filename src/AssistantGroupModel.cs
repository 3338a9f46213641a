/*
 * Parses type 83 server messages for the helper team. A type 0 message rebuilds Leader.Instance's
 * slot dictionary and helper card list and sends a notification carrying every slot. A type 3
 * message sends the number of a newly opened slot. Both payloads go out under the name 83.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

// 助阵队伍--外部属性
public class AssistantGroupModel
{
	//助阵队伍数据下发
	private class AssistantGroupData
	{
		public byte type;
		public int size; // 爱谁谁长度
		public ArrayList group_list;
	}
	private class group_item
	{
		public long Id; // 卡片/空卡位--1
		public int Slot_num; // 解锁卡槽ID 1-6
		public int If_unlock;	// 是否解锁  0.已解锁 1.未解锁
	}
	
	//开启卡槽
	private class openSlot
	{
		public byte type;
		public int slot_num; // 1-6
	}
	
	public AssistantGroupModel()
	{
		
	}
	
	public static AssistantGroupModel mInstance = null;
	public static AssistantGroupModel GetInstance()
	{
		if(mInstance == null)
		{	
			mInstance = new AssistantGroupModel();
			mInstance.InitData();
		}
		
		return mInstance;
	}
	
	public void serviceDataAnalyse(Packet Data)
	{
		// Only types 0 and 3 send anything; for any other type info is built and then dropped.
		byte type = Data.readByte();
		AssistantGroupData info = new AssistantGroupData();
		info.type = type;
		if(type == 0){
			int _size = Data.readInt();
			info.size = _size;
			
			// 先清空
			Leader.Instance.AssistantGroupCardIdList.Clear();
			
			info.group_list = new ArrayList();
			for(int i = 0; i < _size; ++ i){
				AssistantGroupInfo _info = new AssistantGroupInfo();
				group_item _item = new group_item();
				
				// Each entry is read as slot, then unlock flag, then card id as a string, and this
				// order has to match the sender. Entries are keyed by their slot number.
				_info.SlotNum = Data.readInt();
				_info.If_unlock = Data.readInt();
				_info.CardId = long.Parse(Data.readString());

				Leader.Instance.mAssistantGroupDict[_info.SlotNum] = _info;
				
				// 遍历卡片列表
				if(_info.CardId != -1)
				{
					// An id of -1 marks an empty slot; any other id is looked up directly in
					// OwnCardList, so that card has to be there already.
					Leader.Instance.AssistantGroupCardIdList.Add(Leader.Instance.OwnCardList[_info.CardId.ToString()]);
				}
				
				_item.Id = _info.CardId;
				_item.If_unlock = _info.If_unlock;
				_item.Slot_num = _info.SlotNum;
				
				info.group_list.Add(_item);
			}

			
			UIManager.GetInstance().SendNotification ("83", info);
		}
		else if(type == 3){
			openSlot o_s = new openSlot();
			o_s.type = type;
			o_s.slot_num = Data.readInt();
			
			UIManager.GetInstance().SendNotification ("83", o_s);
		}
	}

	public void InitData()
	{
		
	}

	public List<RoleCardInfo> GetHerosExpandAssistanceAndFighter()
	{
		return Leader.Instance.GetHerosExpandAssistanceAndFighter(false);
	}

}
