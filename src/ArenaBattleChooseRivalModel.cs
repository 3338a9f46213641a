/*
 * Holds arena-challenge state and turns type 82 server messages into notification payloads.
 * arena_data_analyse reads a leading type byte and then the fields for that type. It sends one of
 * the private classes under the name 82, so receivers tell the payloads apart by their class and
 * type field.
 */
using UnityEngine;

// 挑战对手界面 model
public class ArenaBattleChooseRivalModel
{
	// 类型4
	// 如果下线，则必须刷新
	private class if_line_able
	{
		public byte type;
		public int if_able; // 下线之前，是否能刷新
	}
	
	// 类型5
	// 扣除的竞技场币
	private class labber_coin_update 
	{
		public byte type;
		public int number;
	}
		
	// 类型6
	// 是否上榜
	private class if_new_top
	{
		public byte type;
		public string title;
		public int rank;  // 擂主排名
		public string tip;  // 按钮上的內容
		public int coin;  // 竞技场币
	}
	
	public static ArenaBattleChooseRivalModel mInstance = null;
	
	public int ArenaCoin = 0;
	public int enemyGs = 0;
	public string fighter_name = string.Empty;
	public int fighter_head = 0;
	
	public static ArenaBattleChooseRivalModel GetInstance()
	{	
		if(mInstance == null)
		{
			mInstance = new ArenaBattleChooseRivalModel();
		}		
		return mInstance;
	}
	
	/// <summary>
	/// Types 0 and 1 carry one int; type 2 carries rank then coin, leaving title and tip null; type
	/// 3 updates ArenaCoin. Any other type reads nothing more and sends nothing.
	/// </summary>
	public void arena_data_analyse(Packet Data)
	{
		byte type = Data.readByte();
		if(type == 0 || type == 1)
		{
			if_line_able info = new if_line_able();
			info.type = type;
			info.if_able = Data.readInt();
			
			UIManager.GetInstance().SendNotification ("82", info);
		}
		else if(type == 2)
		{
			if_new_top info = new if_new_top();
			info.type = type;
			info.rank = Data.readInt();
			info.coin = Data.readInt();
			
			UIManager.GetInstance().SendNotification ("82", info);
		}
		else if(type == 3)
		{
			ArenaCoin = Data.readInt();
			labber_coin_update info = new labber_coin_update();
			info.type = type;
			info.number = ArenaCoin;
			
			UIManager.GetInstance().SendNotification ("82", info);
		}
	}
	
	/// <summary>
	/// The resets after the first line apply to this object, not to the new one now held in
	/// mInstance; enemyGs is not reset.
	/// </summary>
	public void InitData()
	{
		mInstance = new ArenaBattleChooseRivalModel();
		ArenaCoin = 0;
		fighter_name = string.Empty;
		fighter_head = 0;
	}
}
