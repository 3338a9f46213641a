/*
 * Stores the client's chat messages by channel as a singleton: private messages grouped by
 * TargetUuid, guild messages, world and system messages in one shared list, and notices.
 * AddChat2List drops messages from blocked senders and routes the rest by ChatTy. DelChat,
 * GetChatInfo and GetChatCount take the same channel codes, treat WORLD and SYSTEM as one list,
 * and use the uuid only for private chat. InitData and ResetInstance replace the whole singleton,
 * discarding every list and the block list. Static helpers give string length, colon replacement
 * and the time of day in seconds.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

public class ChatMainModel {

    public const int CHAT_TYPE_PERSON = 0; // 个人聊天
    public const int CHAT_TYPE_GUILD = 1; // 公会聊天
    public const int CHAT_TYPE_WORLD = 2; // 世界聊天
    public const int CHAT_TYPE_SYSTEM = 3; // 世界系统聊天
    public const int CHAT_TYPE_NOTICE = 4; // 公告

    /// <summary>
    /// Holds both CHAT_TYPE_WORLD and CHAT_TYPE_SYSTEM messages in arrival order, so indexes and
    /// counts mix the two channels.
    /// </summary>
    private ArrayList chatWorldList;
    private ArrayList chatGuildList;
    /// <summary>
    /// Maps a target uuid to its List&lt;ChatInfo&gt; of private messages; a list is created on the
    /// first message for that target.
    /// </summary>
    private LuaDictionary chatPersonDict;
    /// <summary>
    /// Only key presence is checked; the stored true value is never read.
    /// </summary>
    private LuaDictionary shieldList;
    private ArrayList noticeList;
    
    private ChatMainModel() {
        chatWorldList = new ArrayList();
        chatGuildList = new ArrayList();
        chatPersonDict = new LuaDictionary();
        shieldList = new LuaDictionary();

        noticeList = new ArrayList();
    }

    private static ChatMainModel _instance = null;

    public void InitData()
    {
        // Swaps in a new singleton instead of clearing this object, so any caller still holding
        // the old reference keeps seeing the old data.
        ResetInstance();
    }
    /// <summary>
    /// 获取string的长度
    /// </summary>
    /// <param name="str"></param>
    /// <returns></returns>
    public static int GetStringLength(string str)
    {
        int len = 0;
        if (string.IsNullOrEmpty(str))
        {
            return len;
        }
        // Counts UTF-16 chars, so a character outside the Basic Multilingual Plane counts as 2.
        len = str.Length;
        return len;
    }

    public static string ReplaceString(string str, string olds, string news)
    {
        // Every ASCII colon becomes a full-width colon before trimming, e.g. " a:b " becomes
        // "a：b".
        str = str.Replace(":", "：");
        // 去掉聊天内容首尾的半角或全角空格
        str = str.Trim();
        return str;
    }

    /// <summary>
    /// 屏蔽聊天
    /// </summary>
    /// <param name="uuid"></param>
    public void AddShieldUser(string uuid)
    {
        // Blocking only filters messages added later through AddChat2List; messages already stored
        // are kept.
        shieldList.Add(uuid, true);
    }

    public void CancelShieldUser(string uuid)
    {
        // The check makes unblocking a user who is not blocked a no-op.
        if (shieldList.ContainsKey(uuid))
        {
            shieldList.Remove(uuid);
        }
    }
    public static int GetCurTime()
    {
        // The invariant culture keeps the fixed pattern, so the part after the space is always
        // 24-hour HH:mm:ss.
        string cur = System.DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture);
        string[] curs = cur.Split(' ');
        string time = curs[1];
        string[] times = time.Split(':');
        int total = 0;
        total += int.Parse(times[0]) * 3600;
        total += int.Parse(times[1]) * 60;
        total += int.Parse(times[2]);
        // Seconds since local midnight, 0 to 86399; e.g. 14:05:09 gives 14*3600 + 5*60 + 9 =
        // 50709.
        return total;
    }
    public static ChatMainModel GetInstance()
    {
        if (_instance == null)
        {
            _instance = new ChatMainModel();
        }
        return _instance;
    }

    /// <summary>
    /// Unlike GetInstance, this always builds a new model, dropping all chat, notices and blocks.
    /// </summary>
    public static ChatMainModel ResetInstance() {
        _instance = new ChatMainModel();
        return _instance;
    }

    /// <summary>
    /// 主聊天界面中添加聊天
    /// </summary>
    /// <param name="chat"></param>
    public void AddChat2List(ChatInfo chat) {
        // 如果是屏蔽用户，直接返回
        if (shieldList.ContainsKey(chat.Uuid))
        {
            return;
        }
        // Notice-type and unknown ChatTy values fall through and are not stored; notices enter
        // only through AddNotice2List.
        switch (chat.ChatTy) {
            // 个人私聊
        case ChatMainModel.CHAT_TYPE_PERSON:
            // Filed under the message's TargetUuid, while the block check above uses the sender's
            // Uuid.
            Add2PersonList(chat);
            break;
            // 公会聊天
        case ChatMainModel.CHAT_TYPE_GUILD:
            this.chatGuildList.Add(chat);
            break;
            // 世界聊天 , 世界系统聊天
        case ChatMainModel.CHAT_TYPE_WORLD:
        case ChatMainModel.CHAT_TYPE_SYSTEM:
            this.chatWorldList.Add(chat);
            break;
        default:
            break;
        }
    }

    /// <summary>
    /// 添加公告
    /// </summary>
    /// <param name="notice"></param>
    public void AddNotice2List(string notice)
    {
        // Only ChatTy and Content are set, and notices skip the block list.
        ChatInfo chat = new ChatInfo();
        chat.ChatTy = ChatMainModel.CHAT_TYPE_NOTICE;
        chat.Content = notice;
        noticeList.Add(chat);
    }

    /// <summary>
    /// 删除聊天
    /// 默认删除一条聊天记录
    /// </summary>
    /// <param name="chatType"></param>
    /// <param name="delSize"></param>
    public void DelChat(int chatType, int delSize = 1, string uuid = "0") {
        // Values below 1 become 1, and each case then caps the count at its list size; e.g.
        // delSize 5 on a list of 3 removes all 3.
        if (delSize < 1) {
            delSize = 1;
        }
        switch (chatType) {
        // 个人聊天
        case ChatMainModel.CHAT_TYPE_PERSON:
            List<ChatInfo> personList = GetPersonList(uuid);
            // An unknown uuid removes nothing; a list emptied here stays in the dictionary.
            if (personList == null) {
                break;
            }
            if (delSize > personList.Count) {
                delSize = personList.Count;
            }
            for (int i = 0; i < delSize; i++) {
                // Removing at index 0 deletes the oldest messages first.
                personList.RemoveAt(0);
            }
            break;
        // 公会聊天
        case ChatMainModel.CHAT_TYPE_GUILD:
            if (delSize > this.chatGuildList.Count) {
                delSize = this.chatGuildList.Count;
            }
            for (int i = 0; i < delSize; i++) {
                this.chatGuildList.RemoveAt(0);
            }
            break;
        // 世界聊天 ， 系统聊天
        case ChatMainModel.CHAT_TYPE_WORLD:
        case ChatMainModel.CHAT_TYPE_SYSTEM:
            if (delSize > this.chatWorldList.Count) {
                delSize = this.chatWorldList.Count;
            }
            for (int i = 0; i < delSize; i++) {
                this.chatWorldList.RemoveAt(0);
            }
            break;
        // 公告
        case ChatMainModel.CHAT_TYPE_NOTICE:
            if (delSize > this.noticeList.Count)
            {
                delSize = this.noticeList.Count;
            }
            for (int i = 0; i < delSize; i++)
            {
                this.noticeList.RemoveAt(0);
            }
            break;
        default:
            break;
        }
    }

    /// <summary>
    /// 获取某条聊天
    /// </summary>
    /// <param name="chatType"></param>
    /// <param name="index"></param>
    /// <returns></returns>
    public ChatInfo GetChatInfo(int chatType, int index, string uuid = "0") {
        switch (chatType) {
        case ChatMainModel.CHAT_TYPE_PERSON:
            List<ChatInfo> personList = GetPersonList(uuid);
            // An unknown uuid or an out-of-range index returns null instead of throwing.
            if (personList == null || index < 0 || index >= personList.Count) {
                return null;
            }
            return personList[index];
        // 公会聊天
        case ChatMainModel.CHAT_TYPE_GUILD:
            if (index < 0 || index >= this.chatGuildList.Count) {
                return null;
            }
            return this.chatGuildList[index] as ChatInfo;
        // 世界和系统聊天
        case ChatMainModel.CHAT_TYPE_WORLD:
        case ChatMainModel.CHAT_TYPE_SYSTEM:
            if (index < 0 || index >= this.chatWorldList.Count) {
                return null;
            }
            return this.chatWorldList[index] as ChatInfo;
        // 公告
        case ChatMainModel.CHAT_TYPE_NOTICE:
            if (index < 0 || index >= this.noticeList.Count)
            {
                return null;
            }
            return this.noticeList[index] as ChatInfo;
        default:
            break;
        }
        return null;
    }

    /// <summary>
    /// 取得某聊天频道的聊天数
    /// </summary>
    /// <param name="chatType"></param>
    /// <returns></returns>
    public int GetChatCount(int chatType, string uuid = "0") { 
        switch(chatType){
        // 个人聊天
        case ChatMainModel.CHAT_TYPE_PERSON:
            List<ChatInfo> personList = GetPersonList(uuid);
            return personList == null ? 0 : personList.Count;
        // 公会聊天
        case ChatMainModel.CHAT_TYPE_GUILD:
            return this.chatGuildList ==  null ? 0 : this.chatGuildList.Count;
        // 世界和系统聊天
        case ChatMainModel.CHAT_TYPE_WORLD:
        case ChatMainModel.CHAT_TYPE_SYSTEM:
            return this.chatWorldList == null ? 0 : this.chatWorldList.Count;
        // 公告
        case ChatMainModel.CHAT_TYPE_NOTICE:
            return this.noticeList == null ? 0 : this.noticeList.Count;
        default:
            break;
        }
        return 0;
    }

    // 私聊中添加一个聊天窗口
    private void Add2PersonList(ChatInfo chat) {
        string key = chat.TargetUuid;
        // Later messages to the same target are appended to its list in arrival order.
        if (chatPersonDict.ContainsKey(key)) {
            List<ChatInfo> personList = chatPersonDict[key] as List<ChatInfo>;
            personList.Add(chat);
        }
        else {
            List<ChatInfo> personList = new List<ChatInfo>();
            personList.Add(chat);
            chatPersonDict.Add(key, personList);
        }
    }

    /// <summary>
    /// 删除一个私聊窗口
    /// </summary>
    /// <param name="uuid"></param>
    private void Del2PersonList(string uuid) {
        if (chatPersonDict.ContainsKey(uuid)) {
            chatPersonDict.Remove(uuid);
        }
    }

    /// <summary>
    /// Returns the stored list itself, so changes a caller makes to it change the model; null if no
    /// message has arrived for that uuid.
    /// </summary>
    public List<ChatInfo> GetPersonList(string uuid) {
        if (chatPersonDict.ContainsKey(uuid)) {
            return chatPersonDict[uuid] as List<ChatInfo>;
        }
        return null;
    }

    public static string getMyUuid()
    {
        // Reads PlayerId from the Leader singleton on every call and returns it as a string.
        return Leader.Instance.PlayerId.ToString();
    }
}
