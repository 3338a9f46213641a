/*
 * Decodes server packets about the player, the cards and pop-up requests, and turns each one into
 * UI notifications or alert dialogs. CRegisterAllNotification binds eight packet IDs to the
 * handler methods. Each handler reads fields from the Packet strictly in the server's order,
 * usually switching on a leading type byte, and fills an UpdateInfo, a CardInfo or an alert data
 * object. It then hands that object to UIManager.SendNotification or AlertView. Some handlers also
 * write shared singletons directly, such as Leader, CardModel, MazeModel, GuideUIManager and the
 * GameApp flags. Dialog button callbacks close over the decoded data and send the chosen command
 * string back to the server as message "37".
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;

public class GameRoleInfoMeditor : BaseMediator
{
    static private UIEventListener.VoidDelegate cachedConfirmHandler;
    static private UIEventListener.VoidDelegate cachedCancelHandler;
    static private Dictionary<string, int> cachedLookup;

    public GameRoleInfoMeditor()
    {
    }

    protected override void InitMediator()
    {
        // NAME and LUAName are both "roleInfo" and are assigned before base.InitMediator is
        // called; AlertTips type 21 addresses a notification to this same name.
        NAME = "roleInfo";
        LUAName = "roleInfo";

        base.InitMediator();
    }

    protected override void CRegisterAllNotification()
    {
        // Packet IDs are written as decimal strings and parsed to bytes, so "43" becomes 43; each
        // ID gets one handler, and all of them are registered before base.CRegisterAllNotification
        // runs.
        LNetManager.GetInstance().RegisterRecvHandle(byte.Parse("43"), ReceiveCardUpdateInfo);
        LNetManager.GetInstance().RegisterRecvHandle(byte.Parse("42"), ReceiveRoleUpdateInfo);
        LNetManager.GetInstance().RegisterRecvHandle(byte.Parse("33"), ReceiveCardChangeInfo);
        LNetManager.GetInstance().RegisterRecvHandle(byte.Parse("38"), AlertUIView);
        LNetManager.GetInstance().RegisterRecvHandle(byte.Parse("46"), AlertTips);
        LNetManager.GetInstance().RegisterRecvHandle(byte.Parse("85"), HandleBattleReponse);
        LNetManager.GetInstance().RegisterRecvHandle(byte.Parse("70"), MultiDeviceLoginHandler);
        LNetManager.GetInstance().RegisterRecvHandle(byte.Parse("10"), OnServerForceDisConnectHandler);
        base.CRegisterAllNotification();
    }

    /// <summary>
    /// Handles a forced disconnect sent by the server: it pauses a running battle, marks the
    /// session as disconnected and shows a one-button alert whose confirm button calls ReLogin.
    /// </summary>
    private void OnServerForceDisConnectHandler(Packet Info)
    {
        // Only the Battle state needs extra work; in the lobby or any other state the alert is
        // shown without pausing anything.
        switch (GameApp.Instance.State)
        {
            case GameState.Lobby:
                {
                    break;
                }
            case GameState.Battle:
                {
                    BattleApp.Instance.Pause();
                    break;
                }
            default:
                break;
        }
        UIEventListener.VoidDelegate ConfirmClickCMD = delegate(GameObject go) 
        {
            UIManager.GetInstance().ReLogin();
        };
        // Both flags are set before the alert is shown, so code that checks them sees the
        // disconnect while the dialog is still open.
        GameApp.Instance.IsServerForceDisConnected = true;
        GameApp.Instance.IsAllEnterGameProtocolReceived = false;
        AlertInfo InfoData = new AlertInfo();
        InfoData.Title = "通知";
        // The message body is the only field this handler reads from the packet.
        InfoData.Content = Info.readString();
        InfoData.ButtonCount = 1;
        // MultiDeviceLoginHandler makes the same call; these two are the only Alert calls in this
        // file that pass true as the last argument.
        AlertView.GetInstance().Alert("tips_erciqueren", InfoData, "CLOSE_CLICK_BUTTON", null, ConfirmClickCMD, null, true);
    }
    /// <summary>
    /// 卡牌服务器端的数据更新
    /// </summary>
    /// <param name="Data"></param>
    private void ReceiveCardUpdateInfo(Packet Data)
    {
        // Each card update starts with the card's sign ID, read as a long and stored as its
        // decimal string, followed by the type byte; every later read depends on that type, so
        // each case must match the server's layout exactly or the rest of the packet is misread.
        UpdateInfo Info = new UpdateInfo();
        Info.CardSignId = Data.readLong().ToString();
        Info.UpdateType = Data.readByte();
        // UpdateValue starts at 0, so types that read nothing into it (6, 8 and 10) still carry a
        // defined value.
        Info.UpdateValue = 0;
        switch (Info.UpdateType)
        {
            case 0:
                // Types 0, 1 and 3 carry a single byte, so their values range from 0 to 255; type
                // 2 carries a full int.
                Info.UpdateValue = Data.readByte();
                Debuger.Log("更新" + Info.CardId + "卡牌星级：" + Info.UpdateValue);
                break;
            case 1:
                Info.UpdateValue = Data.readByte();
                Debuger.Log("更新" + Info.CardId + "卡牌品阶：" + Info.UpdateValue);
                break;
            case 2:
                Info.UpdateValue = Data.readInt();
                Debuger.Log("更新" + Info.CardId + "卡牌经验：" + Info.UpdateValue);
                break;
            case 3:
                Info.UpdateValue = Data.readByte();
                Debuger.Log("更新" + Info.CardId + "卡牌等级：" + Info.UpdateValue);
                break;
            case 4:
                // For type 4 the skill ID is read before the level byte, matching the order on the
                // wire.
                Info.UpdateParam1 = Data.readInt();
                Info.UpdateValue = Data.readByte();
                Debuger.Log("更新" + Info.CardId + "卡牌技能ID：" + Info.UpdateParam1 + "等级：" + Info.UpdateValue);
                break;
            case 5:
                List<int> KeyList = new List<int>();
                List<int> ValueList = new List<int>();
                List<string> SignIdList = new List<string>();
                // Type 5 reads its count as a byte, so a packet holds at most 255 entries.
                int Count = Data.readByte();
                for (int i = 0; i < Count; i++)
                {
                    string SignId = Data.readLong().ToString();
                    // This int is read and dropped, but it must still be consumed so that the card
                    // ID and level after it are read from the right offset.
                    Data.readInt();
                    int CardId = Data.readInt();
                    int HeroLevel = Data.readInt();
                    // All four fields of an entry are read before either skip test, so skipped
                    // entries still leave the stream aligned. A duplicate sign ID keeps its first
                    // occurrence, and levels of zero or below are dropped. Example: entries (A,
                    // 101, 5), (A, 102, 3) and (B, 103, 0) give SignIdList [A], KeyList [101],
                    // ValueList [5] and UpdateValue 1.
                    if (SignIdList.Contains(SignId))
                        continue;
                    if (HeroLevel <= 0)
                        continue;
                    SignIdList.Add(SignId);
                    KeyList.Add(CardId);
                    ValueList.Add(HeroLevel);
                }
                // The three lists run in parallel: index i in each belongs to the same accepted
                // entry, and UpdateValue is their shared length.
                Info.UpdateValue = SignIdList.Count;
                Info.objParam1 = SignIdList;
                Info.objParam2 = KeyList;
                Info.objParam3 = ValueList;
                break;
            case 6:
                // Type 6 fills three byte-sized params and leaves UpdateValue at 0.
                Info.UpdateParam1 = Data.readByte();
                Info.UpdateParam2 = Data.readByte();
                Info.UpdateParam3 = Data.readByte();
                break;
            case 7:
                List<int> KeyList1 = new List<int>();
                List<int> ValueList1 = new List<int>();
                List<string> SignIdList1 = new List<string>();
                // Type 7 uses an int count and a different field order from type 5: key, value,
                // then sign ID. Nothing is filtered, so UpdateValue equals the count read. The
                // objParam order also differs from type 5, with keys first and sign IDs last.
                int Count1 = Data.readInt();
                for (int i = 0; i < Count1; i++)
                {
                    KeyList1.Add(Data.readInt());
                    ValueList1.Add(Data.readInt());
                    string SignId = Data.readLong().ToString();
                    SignIdList1.Add(SignId);
                }
                Info.UpdateValue = Count1;
                Info.objParam1 = KeyList1;
                Info.objParam2 = ValueList1;
                Info.objParam3 = SignIdList1;
                break;
            case 8:
                break;
            case 9:
                ArrayList HunterIdList = new ArrayList();
                // The first int is boxed into objParam1 and is read ahead of the hunter list.
                Info.objParam1 = Data.readInt();
                int HunterCount = Data.readInt();
                for (int i = 0; i < HunterCount; i++)
                {
                    int HunterId = Data.readInt();
                    // The list keeps each hunter ID once, but UpdateValue is the raw count from
                    // the packet; IDs 5, 5 and 7 give the list [5, 7] with UpdateValue 3.
                    if (!HunterIdList.Contains(HunterId))
                    {
                        HunterIdList.Add(HunterId);
                    }
                }
                Info.UpdateValue = HunterCount;
                Info.objParam2 = HunterIdList;
                // Type 9 sends its own notification here and then, after the switch, the general
                // "43" notification with the same Info.
                UIManager.GetInstance().SendNotification("UPDATA_HUNTER_HAVE", Info);
                break;
            case 10:
                // Each washed card brings three property values as strings, parsed with the
                // invariant culture so that "12.5" reads the same on any device locale. A string
                // that is not a number throws FormatException and stops the handler with the
                // packet only partly read.
                int WashCount = Data.readInt();
                ArrayList WashSignIdList = new ArrayList();
                ArrayList WashInfoList = new ArrayList();
                ArrayList WashResult = new ArrayList();
                for (int i = 0; i < WashCount; i++)
                {
                    string WashSignId = Data.readLong().ToString();
                    RoleCardInfo WashInfo = new RoleCardInfo();
                    WashInfo.WashPropertyDic.Add(UnitPropType.HP_MAX, float.Parse(Data.readString(), CultureInfo.InvariantCulture));
                    WashInfo.WashPropertyDic.Add(UnitPropType.ATK_PHY, float.Parse(Data.readString(), CultureInfo.InvariantCulture));
                    WashInfo.WashPropertyDic.Add(UnitPropType.BLOCK_MAX_DAMAGE, float.Parse(Data.readString(), CultureInfo.InvariantCulture));
                    WashSignIdList.Add(WashSignId);
                    WashInfoList.Add(WashInfo);
                    Debuger.Log(".........................................猎人洗练下发数据》》》》》》》》》》》》》》" + i + ":" + WashSignId + WashInfo.WashPropertyDic[UnitPropType.HP_MAX] + ":" + WashInfo.WashPropertyDic[UnitPropType.ATK_PHY] + ":" + WashInfo.WashPropertyDic[UnitPropType.BLOCK_MAX_DAMAGE]);
                }
                // WashResult is a two-element list, with the sign IDs at index 0 and the matching
                // RoleCardInfo objects at index 1, paired by position. The "43" notification for
                // this type carries only the sign ID and the type.
                WashResult.Add(WashSignIdList);
                WashResult.Add(WashInfoList);
                UIManager.GetInstance().SendNotification("UPDATE_HUNTER_WASH", WashResult);
                break;
            case 11:
                // Types 11 and 12 each carry one int in UpdateValue.
                Info.UpdateValue = Data.readInt();
                break;
            case 12:
                Info.UpdateValue = Data.readInt();
                break;
            default:
                break;
        }
        // Every type, including unknown ones that fall to default, ends here, so listeners of "43"
        // must check UpdateType before reading any other field.
        UIManager.GetInstance().SendNotification("43", Info);
    }

    /// <summary>
    /// 玩家服务器端的相关属性的更新
    /// </summary>
    /// <param name="Data"></param>
    private void ReceiveRoleUpdateInfo(Packet Data)
    {
        // Role update packets start with the type byte alone; unlike packet 43, no card sign ID
        // comes first.
        UpdateInfo Info = new UpdateInfo();
        Info.UpdateType = Data.readByte();
        Info.UpdateValue = 0;

        // ResultStr picks the notification name for the final send. Types 10, 11, 33, 35, 37 and
        // 38, and unknown types, leave it empty and still reach that send.
        string ResultStr = string.Empty;
        switch (Info.UpdateType)
        {
            case 0:
                //此处为体力数据下发
                Info.UpdateValue = Data.readInt();
                ResultStr = "UPDATE_POWER";
                break;
            case 1:
                //此处为玩家邮件信息，目前无数值携带仅为数据的读取
                Info.UpdateValue = 1;
                ResultStr = "UPDATE_MAIL";
                break;
            case 2:
                //此处为玩家商店信息
                Info.UpdateValue = Data.readInt();
                Info.UpdateParam1 = Data.readInt();
                Info.UpdateParam2 = Data.readInt();
                ResultStr = "UPDATE_SHOP";
                break;
            case 3:
                //此处为技能点数据
                Info.UpdateValue = Data.readInt();
                Info.UpdateParam1 = Data.readInt();
                // The remaining time is written into CardModel before listeners are notified, so
                // they can read it from either place.
                CardModel.Instance.SkillPointRemainTime = Info.UpdateParam1;
                ResultStr = "UPDATE_SKILL_POINT";
                break;
            case 4:
				//刷新romall条标签使用次数
                Info.UpdateValue = Data.readInt();
                Info.UpdateParam1 = Data.readInt();
                ResultStr = "UPDATE_TOOL_USE";
                break;
            case 5:
				//刷新romall条出航道具次数
                Info.UpdateValue = Data.readInt();
                Info.UpdateParam1 = Data.readInt();
                ResultStr = "UPDATE_SAIL_STUFF";
                break;
            case 6://队伍等级
                Info.UpdateValue = Data.readInt();
                ResultStr = "UPDATE_TEAM_UPDATE_LEVEL";
                // The level is stored on Leader before the scene check, so it is updated even when
                // the notification is deferred below.
                Leader.Instance.Level = Info.UpdateValue;
                // Outside the main scene the update is queued through AddTransferSceneInfo under
                // the same name and Info. The method then returns early, skipping both the channel
                // reporting and the final SendNotification.
                if (SceneManager.Instance.CurScene != SceneManager.Instance.MainSceneName)
                {
                    UIManager.InfoSaveStuct SaveInfo = new UIManager.InfoSaveStuct();
                    SaveInfo.InfoName = ResultStr;
                    SaveInfo.Data = Info;
                    UIManager.GetInstance().AddTransferSceneInfo(SaveInfo);
                    return;
                }
                else
                {

                    // The channel ID is cast to int and widened to long before the comparisons; it
                    // selects which SDK call reports the new level, and any other channel reports
                    // nothing.
                    long channelId = (int)SDKManager.GetInstance().ChannelId;//渠道ID
                    UnityEngine.Debug.LogWarning("SubmitGameInfo:" + "m_ChanelId=" + channelId);
                    if (channelId == 91029)
                    {
                        long roleId = Leader.Instance.PlayerId;//角色唯一ID
                        int level = Leader.Instance.Level;//角色等级
                        int ServerId = ServerListModel.GetInstance().GetLastServer().servId;//服务ID
                        string player_name = Leader.Instance.PlayerName;//角色名称
                        string server_name = ServerListModel.GetInstance().GetLastServer().servName;//服务名称
                        string split_str = "#";
                        // The fields are joined with "#", and the same separator is passed along;
                        // for role 1001, level 12 and server 3 the string starts with
                        // "1001#12#3#", followed by the player name and the server name.
                        string msg = roleId + split_str + level + split_str + ServerId + split_str + player_name + split_str + server_name;
                        AndroidBridge.Call("SubmitGameInfo", msg, split_str);
                    }
                    else if (channelId == 91067)
                    {
                        SDKManager.GetInstance().SubmitGameInfo();
                    }
                    else if (channelId == 91135)
                    {
                        SDKManager.GetInstance().LevelUp();
                    }
                }
                break;
            case 7://任务完成
                Info.UpdateValue = 1;
                ResultStr = "UPDATE_TASK_COMPLETE";
                break;
            case 8://最大体力
                Info.UpdateValue = Data.readInt();
                ResultStr = "UPDATE_MAX_POWER";
                break;
            case 9://VIP经验
                // Type 9 reads two ints, a string and two more ints, which land in UpdateParam1,
                // UpdateParam2, UpdateValueString, UpdateParam3 and UpdateParam4 in that order,
                // while UpdateValue stays 0.
                Info.UpdateParam1 = Data.readInt();
                Info.UpdateParam2 = Data.readInt();
                Info.UpdateValueString = Data.readString();
                Info.UpdateParam3 = Data.readInt();
                Info.UpdateParam4 = Data.readInt();
                ResultStr = "UPDATE_VIP_EXP";
                break;
            case 10://新手引导开放组
                // Guide types 10 and 11 change GuideUIManager directly and set no notification
                // name.
                int groupId = Data.readInt();
                GuideUIManager.Instance.resetGroup(groupId);
                break;
            case 11:
                int triggerId = Data.readInt();
                int status = Data.readInt();
                GuideUIManager.Instance.m_triggerDic[triggerId] = status;
                break;
            case 12://玩家头像
                Info.UpdateValue = Data.readInt();
                ResultStr = "UPDATE_AVATOR";
                break;
            case 13://玩家头像框
                Info.UpdateValue = Data.readInt();
                ResultStr = "UPDATE_AVATOR_FRAME";
                break;
            case 14://修改玩家名字
                Info.UpdateValueString = Data.readString();
                ResultStr = "UPDATE_PLAYER_NAME";
                break;
            case 15://竞技场积分
                Info.UpdateValue = Data.readInt();
                ResultStr = "UPDATE_ATHLETICS_SCORE";
				break;
			case 16://是否显示首充
				Info.UpdateValue = Data.readInt();
                ResultStr = "UPDATE_FIRST_PAY";
                break;
            case 17://金币
                Info.UpdateValue = Data.readInt();
                ResultStr = "UPDATE_COIN";
                break;
            case 18://System Setting
                Info.UpdateValue = Data.readInt();
                ResultStr = "UPDATE_SYSTEM_SETTING";
                break;
            case 19://积分
                Info.UpdateValue = Data.readInt();
                ResultStr = "UPDATE_SCORE";
                break;
            case 20://钻石
                Info.UpdateValue = Data.readInt();
                ResultStr = "UPDATE_DIAMOND";
                break;
            case 21://游戏经验值
                Info.UpdateValue = Data.readInt();
                ResultStr = "UPDATE_EXP";
                break;
            case 22:
                // Type 22 fills UpdateParam1, then UpdateParam2, then UpdateValue, in read order.
                Info.UpdateParam1 = Data.readInt();
                Info.UpdateParam2 = Data.readInt();
                Info.UpdateValue = Data.readInt();
                ResultStr = "RESET_CHALLENGE_COUNT";
                break;
            case 23://猎人探险的奇遇历史
                // Types 23 and 30 carry no payload beyond the type, so the notification name is
                // all that listeners get.
                ResultStr = "HUNTER_EXPLORE_ADVENTURE_GET";
                break;
            case 26:
                ResultStr = "UPDATE_MAX_SKILL_POINT";
                // Types 26 and 28 read a single byte, giving values from 0 to 255.
                Info.UpdateValue = Data.readByte();
                break;
            case 28:
                ResultStr = "HUNTER_EXPLORE_POWER_UPDATE";
                Info.UpdateValue = Data.readByte();
                break;
            case 29:
                ResultStr = "HUNTER_EXPLORE_MEAT_UPDATE";
                Info.UpdateValue = Data.readInt();
                break;
            case 30:
                ResultStr = "GAME_PROTOCOL_RECEIVED";
                break;
            case 31:
                // Type 31 boxes its two ints into objParam1 and objParam2 rather than using the
                // int fields.
                Info.objParam1 = Data.readInt();
                Info.objParam2 = Data.readInt();
                ResultStr = "UPDATE_EXPLORATION_CHANCE";
                break;
            case 32:
                ResultStr = "TRAINING_STRENGTGH_ID_UPDATE";
                Info.UpdateValue = Data.readInt();
                Info.UpdateParam1 = Data.readByte();
                // The training ID is written into TrainingStrengthModel as well as being sent in
                // Info.
                TrainingStrengthModel.GetInstance().CUR_TRAINING_ID = Info.UpdateValue;
                break;
            case 33:
                // Maze types 33 and 35 store the value in MazeModel and send their own
                // notification carrying only that value, not Info.
                MazeModel.getInstance().CurrentScore = Data.readInt();
                UIManager.GetInstance().SendNotification("MAZE_UPDATE_SCORE", MazeModel.getInstance().CurrentScore);
                break;
            case 35:
                MazeModel.getInstance().CurrentAp = Data.readByte();
                UIManager.GetInstance().SendNotification("MAZE_UPDATE_AP", MazeModel.getInstance().CurrentAp);
                break;
            case 37:
                // The server time arrives as a string and is forwarded without parsing.
                string time = Data.readString();
                UIManager.GetInstance().SendNotification("Server_TIME_UPDATE", time);
                break;
            case 38:
                int SearchPoint=Data.readInt();
                // Search points go straight to Leader and get no notification name of their own.
                Leader.Instance.SearchPoint = SearchPoint;
                break;
            default:
                break;
        }
        // Runs for every type that did not return early, with Info carrying whatever its case
        // filled in.
        UIManager.GetInstance().SendNotification(ResultStr, Info);
    }
    
    /// <summary>
    /// 弹出UI界面或者关闭指定的UI界面
    /// </summary>
    /// <param name="Info"></param>
    public void AlertUIView(Packet Info)
    {
        // Content stays null unless a JSON block is decoded, and it is what the shown view
        // receives.
        object Content = null;
        string UIName = Info.readString();
        // A zero byte means show the view; any other value closes it and reads a notice string
        // instead.
        bool IsShowOrCloseView = Info.readByte() == 0 ? true : false;
        if (IsShowOrCloseView)
        {
            string content;
            // The packet holds two blocks, control info first and business data second, and each
            // has its own compression flag and length shorts; both blocks must be consumed in this
            // order.
            int FUIContentFlag = Info.readByte();//控件信息是否颜缩
            Debuger.Log("控件是否压缩：" + FUIContentFlag);
            // When compressed, two shorts follow and the second one is the byte count; those bytes
            // are unzipped, decoded as UTF-8 and parsed as JSON into Content.
            if (FUIContentFlag == 1)
            {
                int BeforeUnZipLen = Info.readShort();
                int AfterUnZipLen = Info.readShort();

                int len = AfterUnZipLen;
                Debuger.Log("压缩过后的长度：" + len);
                byte[] lContent = new byte[len];
                for (int i = 0; i < len; i++)
                {
                    lContent.SetValue(Info.readByte(), i);
                }
                byte[] unzipped = PacketDataUtils.UnZIPCompress(lContent);
                content = System.Text.Encoding.UTF8.GetString(unzipped);
                Content = JsonSupport.jsonDecode(content);
                Debuger.Log("Content:" + content);
            }
            else
            {
                // Uncompressed control info has a single length short, and its text is only
                // logged; it is not decoded into Content.
                int BeforeUnZipLen = Info.readShort();
                int len = BeforeUnZipLen;
                byte[] lContent = new byte[len];
                for (int i = 0; i < len; i++)
                {
                    lContent.SetValue(Info.readByte(), i);
                }
                content = System.Text.Encoding.UTF8.GetString(lContent);
                Debuger.Log("Content:" + content);
            }
            // The business block is read whatever the control flag was. Its decoded result
            // replaces any Content set from the control info, and content now holds the business
            // text.
            int dataZipFlag = Info.readByte();

            Debuger.Log("业务是否压缩：" + dataZipFlag);
            if (dataZipFlag == 1)
            {
                int BeforeUnZipLen = Info.readShort();
                int AfterUnZipLen = Info.readShort();

                int len = AfterUnZipLen - 1;
                Debuger.Log("压缩前的长度：" + BeforeUnZipLen + "压缩过后的长度：" + len);
                byte[] lContent = new byte[len];
                for (int i = 0; i < len; i++)
                {
                    lContent.SetValue(Info.readByte(), i);
                }
                byte[] unzipped = PacketDataUtils.UnZIPCompress(lContent);
                content = System.Text.Encoding.UTF8.GetString(unzipped);
                // Every quoted "count" becomes "num" before JSON decoding, so listeners see that
                // key as num; HandleBattleReponse does the same.
                content = content.Replace("\"count\"", "\"num\"");
                Content = JsonSupport.jsonDecode(content);
                Debuger.Log("Content:" + content);
                Debuger.Log("Result:" + Content);
            }
            else
            {
                int BeforeUnZipLen = Info.readShort();
                int len = BeforeUnZipLen;
                byte[] lContent = new byte[len];
                for (int i = 0; i < len; i++)
                {
                    lContent.SetValue(Info.readByte(), i);
                }
                content = System.Text.Encoding.UTF8.GetString(lContent);
                content = content.Replace("\"count\"", "\"num\"");
                Content = JsonSupport.jsonDecode(content);
            }
            // For this UIName the business text is a result code, not a view payload. Codes 1, 2,
            // 3, 11 and 12 map to fixed messages shown as a timed tip; any other code leaves
            // data.Content null, so nothing is shown.
            if ("UpdateStarSuccess" == UIName)
            {
                AlertInfo data = new AlertInfo();
                if (content == "1")
                    data.Content = "升星成功";
                else if(content=="2")
                    data.Content = "灵魂石不足";
                else if(content=="3")
                    data.Content = "金币不足";
                else if (content == "11")
                    data.Content = "升阶成功";
                else if (content == "12")
                    data.Content = "装备未满";

                if (null != data.Content)
                {
                    AlertView.GetInstance().Alert("tips_fankui_zidong", data, "CLOSE_TIME", null, null, null, false);
                }
            }
            else
            {
                Debuger.Log("弹出界面》》》》》》》》》》》》》》》》》》》》》》》》》》》》》》》》》》》：" + UIName);
                // Any other name is treated as a view name and receives SHOW_VIEW with the decoded
                // business JSON.
                UIManager.GetInstance().SendNotification(UIName, "SHOW_VIEW", Content, 0f);
            }
        }
        else
        {
            // Closing reads one more string after the flag and passes it on through the "notice"
            // notification.
            UIManager.GetInstance().SendNotification(UIName, "CLOSE_VIEW", null, 0f);
            UIManager.GetInstance().SendNotification("notice", Info.readString());
        }
    }

    /// <summary>
    /// 多设备登陆
    /// </summary>
    /// <param name="Info"></param>
    public void MultiDeviceLoginHandler(Packet Info)
    {
        // Follows the same steps as OnServerForceDisConnectHandler, except that the title and body
        // come from the language table, so nothing is read from Info.
        switch (GameApp.Instance.State)
        {
            case GameState.Lobby:
                {
                    break;
                }
            case GameState.Battle:
                {
                    BattleApp.Instance.Pause();
                    break;
                }
            default:
                break;
        }
        UIEventListener.VoidDelegate ConfirmClickCMD = delegate(GameObject go) 
        {
            UIManager.GetInstance().ReLogin();
        };
        GameApp.Instance.IsServerForceDisConnected = true;
        GameApp.Instance.IsAllEnterGameProtocolReceived = false;
        AlertInfo InfoData = new AlertInfo();
        InfoData.Title = (GameData.Instance.LangDictionary[50806] as LangItem).txt;
        InfoData.Content = (GameData.Instance.LangDictionary[50805] as LangItem).txt;
        InfoData.ButtonCount = 1;
        AlertView.GetInstance().Alert("tips_erciqueren", InfoData, "CLOSE_CLICK_BUTTON", null, ConfirmClickCMD, null, true);
    }

    /// <summary>
    /// Reads a short battle type, a battle ID string and a JSON result string, then routes by type.
    /// Type 9 goes to guildBoss with only the decoded result, and type 10 goes to maze as [type,
    /// id, result]; any other type is decoded and logged but sent nowhere.
    /// </summary>
    public void HandleBattleReponse(Packet Info)
    {
        int battleType = Info.readShort();
        string battleId = Info.readString();
        string res = Info.readString();
        res = res.Replace("\"count\"", "\"num\"");
        object result = JsonSupport.jsonDecode(res);
        Debug.Log(res);
        switch (battleType)
        {
            case 9:
                UIManager.GetInstance().SendNotification("guildBoss", "GUILD_STAGE_BATTLE_RESPONSE", result, 0f);
                break;
            case 10:
                object[] infos = new object[] { battleType, battleId, result };
                UIManager.GetInstance().SendNotification("maze", "85", infos, 0f);
                break;
        }
    }

    public void AlertTips(Packet Info)
    {
        // The first byte selects the kind of tip. Types 2, 6, 7, 10 and 15, and any other unlisted
        // value, match no branch, so the rest of the packet stays unread and nothing is shown.
        int infoType = Info.readByte();
        if (infoType == 0)
        {
            // Type 0 carries one string, shown as a tip that closes on a timer.
            AlertInfo data = new AlertInfo();
            data.Content = Info.readString();
            
            AlertView.GetInstance().Alert("tips_fankui_zidong", data, "CLOSE_TIME", null, null, null, false);
        }
        else if (infoType == 1)
        {
            // Type 1 reads the title, the body, the cancel command, the confirm command and the
            // button count, in that order.
            AlertInfo data = new AlertInfo();
            data.Title = Info.readString();
            data.Content = Info.readString();
            data.CancelCMD = Info.readString();
            data.CertainCMD = Info.readString();
            data.ButtonCount = Info.readByte();
            // Each button callback sends its command to the server as message "37" with one string
            // argument and closes the dialog. It does so only when the command is longer than one
            // character; an empty or one-letter command sends nothing and leaves the dialog open.
            UIEventListener.VoidDelegate funCancel = delegate(GameObject go) 
            {
                Debuger.Log("AlertInfos.CancelCMD:" + data.CancelCMD);
                if (data.CancelCMD.Length > 1)
                {
                    UIManager.GetInstance().CSharpSendMessageToServer("37", new object[] { new object[] { data.CancelCMD, "string" } });
                    AlertView.GetInstance().CloseAlertView(data.Target);
                }
            };
            UIEventListener.VoidDelegate funOK = delegate(GameObject go) 
            {
                Debuger.Log("AlertInfos.CertainCMD:" + data.CertainCMD);
                if (data.CertainCMD.Length > 1)
                {
                    UIManager.GetInstance().CSharpSendMessageToServer("37", new object[] { new object[] { data.CertainCMD, "string" } });
                    AlertView.GetInstance().CloseAlertView(data.Target);
                }
            };
            // funCancel goes in the first handler slot and funOK in the second.
            AlertView.GetInstance().Alert("tips_erciqueren", data, "CLOSE_CLICK_BUTTON", funCancel, funOK, null, false);
        }
        else if (infoType == 3)
        {
            // Type 3 reads six strings and then three bytes; the right-hand command and name are
            // read before the left-hand ones.
            HunterExplorerDlgInfo heDlgInfo = new HunterExplorerDlgInfo();
            heDlgInfo.Title = Info.readString();
            heDlgInfo.Content = Info.readString();
            heDlgInfo.RightCMD = Info.readString();
            heDlgInfo.RightName = Info.readString();
            heDlgInfo.LeftCMD = Info.readString();
            heDlgInfo.LeftName = Info.readString();
            heDlgInfo.SuccessRate = Info.readByte();
            heDlgInfo.SpecialType = Info.readByte();
            heDlgInfo.SpecialCount = Info.readByte();
            UIEventListener.VoidDelegate funLeft = delegate(GameObject go) 
            {
                if (heDlgInfo.LeftCMD.Length > 1)
                {
                    UIManager.GetInstance().CSharpSendMessageToServer("37", new object[] { new object[] { heDlgInfo.LeftCMD, "string" } });
                    AlertView.GetInstance().CloseAlertView(heDlgInfo.Target);
                }
            };
            UIEventListener.VoidDelegate funRight = delegate(GameObject go) 
            {
                if (heDlgInfo.RightCMD.Length > 1)
                {
                    UIManager.GetInstance().CSharpSendMessageToServer("37", new object[] { new object[] { heDlgInfo.RightCMD, "string" } });
                    AlertView.GetInstance().CloseAlertView(heDlgInfo.Target);
                }
            };
            // funRight is passed where type 1 passes funCancel, and funLeft where it passes funOK.
            AlertView.GetInstance().Alert("huodong_zhanyouzhaomu_teshushijian", heDlgInfo, "CLOSE_CLICK_BUTTON", funRight, funLeft, null, false);
        }
        else if (infoType == 4)
        {
            // Type 4 reads the reward type byte, the title, the body and a single command.
            CommonRewardInfo data = new CommonRewardInfo();
            data.Type = Info.readByte();
            data.Title = Info.readString();
            data.Content = Info.readString();
            Debuger.Log("===================》奖励内容：" + data.Content);
            data.CertainCMD = Info.readString();
            UIEventListener.VoidDelegate funOK = delegate(GameObject go) 
            {
                Debuger.Log("AlertInfos.CertainCMD:" + data.CertainCMD);
                if (data.CertainCMD.Length > 1)
                {
                    UIManager.GetInstance().CSharpSendMessageToServer("37", new object[] { new object[] { data.CertainCMD, "string" } });
                    AlertView.GetInstance().CloseAlertView(data.Target);
                }
            };
            // The same funOK fills both handler slots, so either button sends the one command.
            AlertView.GetInstance().Alert("tips_common_lingjiangli", data, "CLOSE_CLICK_BUTTON", funOK, funOK, null, false);
            // SHOW_COMMON_REWARD_TIPS is sent right after the alert is requested and carries no
            // data.
            UIManager.GetInstance().SendNotification("SHOW_COMMON_REWARD_TIPS", null);
        }
        else if (infoType == 5)
        {
            string InfoName = Info.readString();
            // Type 5 opens the named view with no payload.
            UIManager.GetInstance().SendNotification(InfoName, "SHOW_VIEW", null, 0f);
        }
        else if (infoType == 8)
        {
            string Content = Info.readString();
            // Type 8 sends the same notice text to both the main menu and the chat view.
            UIManager.GetInstance().SendNotification("mainMenuNew", "MAINMENU_NOTICE", Content, 0);
            UIManager.GetInstance().SendNotification("chatMain", "MAINMENU_NOTICE", Content, 0);
        }
        else if (infoType == 9)
        {
            AchievementOrDailyInfo data = new AchievementOrDailyInfo();
            data.Type = Info.readInt();
            data.Icon = Info.readInt();
            data.Content = Info.readString();
            // Type 9 uses the "SLID_ON_AND_OFF_TIME" close mode, unlike the other tips here.
            AlertView.GetInstance().Alert("tips_fankui_chengjiu_richang", data, "SLID_ON_AND_OFF_TIME", null, null, null, false);
            UIManager.GetInstance().SendNotification("ACHIEVEMENT_OR_DAILY_TIPS_SHOW", null);
        }
        else if (infoType == 11)
        {
            CommonRewardInfo data = new CommonRewardInfo();
            data.Type = Info.readByte();
            Debuger.Log("===================》奖励内容1：" + data.Type);
            data.Title = Info.readString();
            Debuger.Log("===================》奖励内容2：" + data.Title);
            data.Content = Info.readString();
            Debuger.Log("===================》奖励内容3：" + data.Content);
            data.CancelCMD = Info.readString();
            // The callback sends only when CancelCMD is longer than one character, while the check
            // below wires it up for any non-empty command, so a one-character command gets
            // handlers that send nothing.
            UIEventListener.VoidDelegate funCancel = delegate(GameObject go) 
            {
                if (data.CancelCMD.Length > 1)
                {
                    UIManager.GetInstance().CSharpSendMessageToServer("37", new object[] { new object[] { data.CancelCMD, "string" } });
                }
            };
            if (data.CancelCMD.Length > 0)
            {
                // With a command, funCancel is passed in the first and third handler slots; with
                // an empty command no handlers are passed at all.
                AlertView.GetInstance().Alert("zhangjie_chakanbaoxiang", data, "CLOSE_CLICK_BUTTON", funCancel, null, funCancel, false);
            }
            else
            {
                AlertView.GetInstance().Alert("zhangjie_chakanbaoxiang", data, "CLOSE_CLICK_BUTTON", null, null, null, false);
            }
            UIManager.GetInstance().SendNotification("SHOW_TIPS_COMMEN_CHECK_REWARD", null);
        }
        else if (infoType == 12)
        {
            string resp = Info.readString();
            // Type 12 is a comma-separated list, so "3,7,9" becomes ["3", "7", "9"] and an empty
            // string gives a single empty element.
            string[] hunterAry = resp.Split(new char[] { ',' });
            UIManager.GetInstance().SendNotification("COMPOSITION_RESP", hunterAry);
        }
        else if (infoType == 13)
        {
            int data = Info.readByte();
            UIManager.GetInstance().SendNotification("opActivities", "YUNYING_DATA", data, 0);
        }
        else if (infoType == 14)
        {
            OnlineChestInfo data = new OnlineChestInfo();
            data.isShow = Info.readByte();
            // remainTime and cmd are present only when isShow is 1; otherwise they keep 0 and
            // null.
            if (data.isShow == 1)
            {
                data.remainTime = Info.readInt();
                data.cmd = Info.readString();
            }
            UIManager.GetInstance().SendNotification("mainMenuNew", "ONLINE_CHEST", data, 0);
        }
        else if (infoType == 16)
        {
            int remainTime = Info.readInt();
            // Types 16, 18 and 20 each forward one int to the main menu; type 17 forwards its
            // byte.
            UIManager.GetInstance().SendNotification("mainMenuNew", "LIMIT_RECHARGE", remainTime, 0);
        }
        else if (infoType == 17)
        {
            byte isShow = Info.readByte(); //1为显示 0不显示
            UIManager.GetInstance().SendNotification("mainMenuNew", "OPEN_7DAY", isShow, 0);
        }
        else if (infoType == 18)
        {
            int diamond = Info.readInt();
            UIManager.GetInstance().SendNotification("mainMenuNew", "CAT_DIAMOND", diamond, 0);
        }
        else if (infoType == 19)
        {
            AlertInfo data = new AlertInfo();
            data.Title = "获得奖励";
            data.Content = "即将到达结束时间，是否刷新？";
            AlertView.GetInstance().Alert("tips_fankui_shoudong", data, "CLOSE_CLICK_SCREEN", null, null, null, false);
        }
        else if(infoType == 20)
        {
            int data = Info.readInt();
            UIManager.GetInstance().SendNotification("mainMenuNew", "BIG_WHEEL", data, 0);
        }
        else if (infoType == 21)
        {
            string stateText = Info.readString();
			Debug.Log("StateList:"+stateText);
            // Type 21 is a comma-separated list wrapped in an ArrayList and sent to "roleInfo",
            // the name this mediator sets in InitMediator.
            ArrayList states = new ArrayList(stateText.Split(new char[] { ',' }));
			UIManager.GetInstance().SendNotification("roleInfo", "YUYING_STATE", states, 0);
        }
    }
    /// <summary>
    /// 卡牌信息的改变
    /// </summary>
    /// <param name="Info"></param>
    public void ReceiveCardChangeInfo(Packet Info)
    {
        // All seven fields are read before the lookup, so the packet is fully consumed even when
        // the lookup fails.
        CardInfo ChangedCardInfo = new CardInfo();
        ChangedCardInfo.CardSignId = Info.readLong();
        ChangedCardInfo.CardId = Info.readInt();
        ChangedCardInfo.Level = Info.readInt();
        ChangedCardInfo.CurExp = Info.readInt();
        ChangedCardInfo.StarLevel = Info.readInt();
        ChangedCardInfo.QualityLevel = Info.readInt();
        // Any non-zero byte means the card is locked.
        ChangedCardInfo.IsLock = (Info.readByte() == 0) ? false : true;
        // The card's template comes from the full hero table by CardId; an unknown ID returns
        // without sending any notification.
        RoleCardInfo DefaultCardInfo = Leader.Instance.GetCardInfoFromAllHero(ChangedCardInfo.CardId);
        if (DefaultCardInfo == null)
            return;
        // The server values below are written onto the clone, not onto the object returned by the
        // lookup.
        RoleCardInfo NewCardInfo = DefaultCardInfo.Clone();
        NewCardInfo.CardSignId = ChangedCardInfo.CardSignId;
        NewCardInfo.CardId = ChangedCardInfo.CardId;
        NewCardInfo.CurLevel = ChangedCardInfo.Level;
        NewCardInfo.CurExp = ChangedCardInfo.CurExp;
        NewCardInfo.StarLevel = ChangedCardInfo.StarLevel;
        NewCardInfo.QualityLevel = ChangedCardInfo.QualityLevel;
        // MaxLevel is fixed at 100, and the card is marked active and not callable whatever the
        // packet says.
        NewCardInfo.MaxLevel = 100;
        NewCardInfo.IsActive = true;
        NewCardInfo.IsCanCall = false;
        // MaxExp is HeroNeedExp taken from TeamUpdateExpDictionary, keyed by the card's new
        // current level.
        NewCardInfo.MaxExp = (GameData.Instance.TeamUpdateExpDictionary[NewCardInfo.CurLevel] as TeamUpdateExpItem).HeroNeedExp;
        NewCardInfo.IsLock = ChangedCardInfo.IsLock;
        UIManager.GetInstance().SendNotification("33", NewCardInfo);
    }

    /// <summary>
    /// Shared carrier for packets 42 and 43; which fields are filled depends on the handler and on
    /// UpdateType, so listeners must read them by type. For example, card type 5 puts sign IDs in
    /// objParam1, while type 7 puts them in objParam3.
    /// </summary>
    public class UpdateInfo
    {
        public int CardId;

        public string CardSignId;

        public string CardSignId2;

        public string UpdateString5;

        public string UpdateString6;

        public string UpdateString7;

        public string UpdateString8;

        public int UpdateType;

        public int UpdateValue;

        public string UpdateValueString;

        public int UpdateParam1;

        public int UpdateParam2;

        public int UpdateParam3;

        public int UpdateParam4;

        public object objParam1;

        public object objParam2;

        public object objParam3;

        public List<int> intList1;

        public List<string> strList1;
    }

    /// <summary>
    /// Mirrors the fields of packet 33; SkillList and EquipList are not filled by
    /// ReceiveCardChangeInfo.
    /// </summary>
    public class CardInfo
    {
        public long CardSignId;
        public int CardId;
        public int Level;
        public int CurExp;
        public int StarLevel;
        public int QualityLevel;
        public bool IsLock;
        public List<SkillInfo> SkillList;
        public List<EquipInfo> EquipList;
    }

    public class SkillInfo
    {
        public int SkillId;
        public int SkillLevel;
    }

    public class EquipInfo
    {
        //装备的唯一ID
        public long EquipId;

        public int BaseId;
    }

    /// <summary>
    /// Payload for tip type 14; remainTime and cmd hold values only when isShow is 1.
    /// </summary>
    public class OnlineChestInfo
    {
        public byte isShow;
        public int remainTime;
        public string cmd;
    }

    public class LimitRechargeInfo
    {
        public byte isShow;
    }

    public class Open7DayInfo
    {
        public byte isShow;
    }

    public struct VipInfo
    {
        public int Lv;
        public int exp;
        public string gift;
    }


    /// <summary>
    /// The base handler runs first. On INIT_GAME_DATA the game data is initialized, then the guide
    /// state and the leader state are cleared, in that order.
    /// </summary>
    public override void HandleNotification(string InfoName, object Data)
    {
        base.HandleNotification(InfoName, Data);
        switch (InfoName)
        {
            case "INIT_GAME_DATA":
                UIManager.GetInstance().InitGameData();
                GuideUIManager.Instance.Clear();
                Leader.Instance.Clear();
                break;
        }
    }
}
