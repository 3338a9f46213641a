/*
 * Decodes social-screen packets into plain objects and hands them to the view through UIManager
 * notifications. updateInfo reads a leading list type and routes to one reader per list. Each
 * reader pulls its fields in a fixed order, fills one list of a fresh Item and sends a
 * notification. handleResult does the same for action replies. No state is kept between packets:
 * every call builds new objects, so the view always gets a full replacement list.
 */
using System.Collections.Generic;
using ProtoBuf;

public class SocialData
{
	#region 好友界面，发送查询消息需要重置数据
	/// <summary>
	/// Packet reads are sequential, so every reader below must consume fields in exactly the order
	/// the server wrote them, or every later field shifts.
	/// </summary>
	public static void updateInfo(Packet data) {
		// The first int selects the list, and the layout of the rest of the packet depends on it.
		int type = data.readInt();
		switch (type) {
			case 0://好友
				handleFriendList(data);
				break;
			// Types 1 and 2 share one record layout and one reader; Item.type keeps them apart for
			// the view.
			case 1://推荐
				handleOtherList(data, type);
				break;
			case 2://请求
				handleOtherList(data, type);
				break;
			case 3://体力
				handleEnergyList(data, type);
				break;
			case 4://推荐
				handleRecommendList(data, type);
				break;
			case 5://查找
				handleSearchList(data, type);
				break;
			// An unknown type leaves the remaining bytes unread and notifies the packet's policy
			// id with a null payload.
			default:
				UIManager.GetInstance().SendNotification(data.policyId.ToString(), null);break;
		}
	}
	
	/// <summary>
	/// Only the friend list carries maxFriNum, alreadyGet and maxCanGet before the record count.
	/// </summary>
	private static void handleFriendList(Packet data) {
		Item info = new Item();
		info.type = 0;
		info.maxFriNum = data.readInt();
		info.alreadyGet = data.readInt();
		info.maxCanGet = data.readInt();
		info.size = data.readInt();
		// A negative count stops here and sends a null payload under the policy id. A count of
		// zero still opens the view, with an empty list.
		if (info.size < 0) {
			UIManager.GetInstance().SendNotification(data.policyId.ToString(), null);
			return;
		}
		
		for (int i = 0; i < info.size; i++) {
			FriendItem item = new FriendItem();
			item.head = data.readInt();
			// The long id is kept as its decimal text, so 1234567890123 becomes "1234567890123".
			item.uuid = data.readLong().ToString();
			item.name = data.readString();
			item.lv = data.readInt();
			item.viplv = data.readInt();
			item.isonline = data.readInt();
			item.onlineDesc = data.readString();
			// isGivedEnergy and isGetEnergy are single bytes, unlike the int fields around them;
			// reading either as an int would shift every later field.
			item.isGivedEnergy = data.readByte();
			item.giveEnergyLeftTimes = data.readInt();
			item.isGetEnergy = data.readByte();
			item.gs = data.readInt();
			info.friendList.Add(item);
		}
		
		UIManager.GetInstance().SendNotification("social", "SHOW_VIEW", info);
	}
	
	private static void handleOtherList(Packet data, int type) {
        Item info = new Item();
		info.type = type;
		info.size = data.readInt();
		if (info.size < 0) {
			UIManager.GetInstance().SendNotification(data.policyId.ToString(), null);
			return;
		}
		
		for (int i = 0; i < info.size; i++) {
			OtherItem item = new OtherItem();
			item.head = data.readInt();
			item.uuid = data.readLong().ToString();
			item.name = data.readString();
			item.lv = data.readInt();
			item.viplv = data.readInt();
			item.isonline = data.readInt();
			item.onlineDesc = data.readString();
			item.gs = data.readInt();
			info.otherList.Add(item);
		}
		UIManager.GetInstance().SendNotification("social", "SHOW_VIEW", info);
    }

	#region recommend
	private static void handleRecommendList(Packet data, int type) {
		Item info = new Item();
		info.type = type;
		info.size = data.readInt();
		if (info.size < 0) {
			UIManager.GetInstance().SendNotification(data.policyId.ToString(), null);
			return;
		}
		
		for (int i = 0; i < info.size; i++) {
			RecommendItem item = new RecommendItem();
			item.head = data.readInt();
			item.uuid = data.readLong().ToString();
			item.name = data.readString();
			item.lv = data.readInt();
			item.viplv = data.readInt();
			item.isonline = data.readInt();
			item.onlineDesc = data.readString();
			// Recommend records alone have this extra long, placed between onlineDesc and gs and
			// kept as text.
			item.leftcdTime = data.readLong().ToString();
			item.gs = data.readInt();
			info.recommendList.Add(item);
		}
		UIManager.GetInstance().SendNotification("social", "SHOW_VIEW", info);
	}
	#endregion
	
	/// <summary>
	/// Energy records have no lv, viplv or gs; they add a time and two texts. The header has
	/// alreadyGet and maxCanGet but no maxFriNum. The result goes out under the packet's policy id,
	/// not the social SHOW_VIEW channel.
	/// </summary>
	private static void handleEnergyList(Packet data,int type) {
		Item info = new Item();
		info.type = type;
		info.alreadyGet = data.readInt();
		info.maxCanGet = data.readInt();
		info.size = data.readInt();
		if (info.size < 0) {
			UIManager.GetInstance().SendNotification(data.policyId.ToString(), null);
			return;
		}
		
		for (int i = 0; i < info.size; i++) {
			EnergyItem item = new EnergyItem();
			item.head = data.readInt();
			item.uuid = data.readLong().ToString();
			item.name = data.readString();
			item.time = data.readLong().ToString();
			item.Desc1 = data.readString();
			item.Desc2 = data.readString();
			info.energyList.Add(item);
		}
		UIManager.GetInstance().SendNotification(data.policyId.ToString(), info);
	}
	
	#region search
	/// <summary>
	/// Same record layout as handleOtherList, but stored in searchList so the view can show search
	/// results separately.
	/// </summary>
	private static void handleSearchList(Packet data, int type) {
		Item info = new Item();
		info.type = type;
		info.size = data.readInt();
		if (info.size < 0) {
			UIManager.GetInstance().SendNotification(data.policyId.ToString(), null);
			return;
		}
		
		for (int i = 0; i < info.size; i++) {
			SearchItem item = new SearchItem();
			item.head = data.readInt();
			item.uuid = data.readLong().ToString();
			item.name = data.readString();
			item.lv = data.readInt();
			item.viplv = data.readInt();
			item.isonline = data.readInt();
			item.onlineDesc = data.readString();
			item.gs = data.readInt();
			info.searchList.Add(item);
		}
		
		UIManager.GetInstance().SendNotification("social", "SHOW_VIEW", info);
	}
	#endregion
	
	#region handle action result
	/// <summary>
	/// Carries an action reply to the view as read, with no checking of the byte values.
	/// </summary>
	private class ResultItem
	{
		public int type;
		public byte blnsuccess;		//是否成功
		public byte blnremove;		//是否删除成功
	}
	/// <summary>
	/// Reads the list type and then two bytes, in that order. Both bytes are always read, even when
	/// blnsuccess is zero, so the packet is fully consumed.
	/// </summary>
	public static void handleResult(Packet data) {
		ResultItem resultItem = new ResultItem();
		resultItem.type = data.readInt();
		resultItem.blnsuccess = data.readByte();
		resultItem.blnremove = data.readByte();
		
		UIManager.GetInstance().SendNotification(data.policyId.ToString(), resultItem);
	}
	#endregion
	#endregion
	
	/// <summary>
	/// The defaults here never reach the view from handleFriendList, because that reader sets every
	/// field.
	/// </summary>
	public class FriendItem
	{
		public int head = 1;
		public string uuid = "-1";
		public string name = "guest";
		public int lv = 2;
		public int viplv = 1;
		public int isonline = 1;
		public string onlineDesc = "下线";
		public byte isGivedEnergy = 1;
		public int giveEnergyLeftTimes;
		public byte isGetEnergy = 1;
		public int gs;
	}
	
	public class EnergyItem
	{
		public int head;
		public string uuid = "-1";
		public string name;
		public string time;
		public string Desc1;
		public string Desc2;
	}
	
	public class OtherItem
	{
		public int head;
		public string uuid = "-1";
		public string name;
		public int lv;
		public int viplv;
		public int isonline;
		public string onlineDesc;
		public int gs;
	}
	
	public class RecommendItem
	{
		public int head;
		public string uuid = "-1";
		public string name;
		public int lv;
		public int viplv;
		public int isonline;
		public string onlineDesc;
		public int gs;
		public string leftcdTime = "-1";
	}
	
	public class SearchItem
	{
		public int head;
		public string uuid = "-1";
		public string name;
		public int lv;
		public int viplv;
		public int isonline;
		public string onlineDesc;
		public int gs;
	}
	
	/// <summary>
	/// Each Item carries one list. The reader for its type fills that list and leaves the others
	/// empty. Header fields that reader never reads keep -1; for example, maxFriNum stays -1
	/// outside the friend list.
	/// </summary>
	public class Item
	{
		public int type = -1;
		public int size = -1;
		public int maxFriNum = -1;
		public int alreadyGet = -1;
		public int maxCanGet = -1;

		public List<FriendItem> friendList = new List<FriendItem>();
		public List<OtherItem> otherList = new List<OtherItem>();
		public List<EnergyItem> energyList = new List<EnergyItem>();
		public List<RecommendItem> recommendList = new List<RecommendItem>();
		public List<SearchItem> searchList = new List<SearchItem>();
	}
}
