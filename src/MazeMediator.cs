/*
 * Connects the maze screen to the network. It registers a handler for packet 86 and turns each
 * sub-message into model updates or UI notifications for the Lua side. The first byte of a packet
 * selects the sub-message, and each branch must read the remaining fields in exactly the order the
 * server writes them. Buff changes go to the MazeModel singleton with a MAZE_UPDATE_BUFF
 * notification, event popups and positions are forwarded as object arrays under the notification
 * "86", and stamina is stored in the model without any notification. AlertTip separately turns a
 * maze event's configured text into a confirmation prompt.
 */
using System;
using System.Collections;
using UnityEngine;
using LuaInterface;


public class MazeMediator : BaseMediator
{
    public MazeMediator()
    { }

    /// <summary>
    /// The name, Lua name and model data are assigned before base.InitMediator runs, so the base
    /// initialisation finds them already set.
    /// </summary>
    protected override void InitMediator()
    {
		NAME = "maze";
		LUAName = "maze";
        ModelData = new object[] { MazeModel.getInstance() };
        base.InitMediator();
    }

    protected override void CRegisterAllNotification()
    {
        // Packet id 86 is routed to S2C_MazeExploreResponse; the same number is reused as the
        // notification name for the forwarded data.
        LNetManager.GetInstance().RegisterRecvHandle(byte.Parse("86"), S2C_MazeExploreResponse);
        base.CRegisterAllNotification();
    }
    void S2C_MazeExploreResponse(Packet info)
    {
        if (info == null)
        { return; }
        // Sub-type byte; any value other than 0, 1, 2, 4 or 5 is read and then ignored.
        int subType = info.readByte();
        switch (subType)
        {
            case 0:// 刷新道具
                {
                    string buffJson = info.readString();
                    object data = JsonSupport.jsonDecode(buffJson);

                    // The payload must decode to a JSON object. A missing buffList key leaves the
                    // model untouched.
                    Hashtable dicKey = (Hashtable)data;


                    ArrayList buffList = (ArrayList)dicKey["buffList"];

                    if (buffList != null)
                    {
                        // An empty list is a full reset: both buff lists are cleared, and -2 is
                        // sent in place of a buff id.
                        if (buffList.Count == 0)
                        {
                            MazeModel.getInstance().GetBuffList().Clear();
                            MazeModel.getInstance().GetCreatedBuffList().Clear();   //刷新道具图标
                            UIManager.GetInstance().SendNotification("maze", "MAZE_UPDATE_BUFF", -2);
                        }

                        // A non-empty list adds to the existing buffs without clearing them. A
                        // notification is sent only for entries that AddBuff answers with a
                        // positive id.
                        if (buffList.Count > 0)
                        {
                            for (int i = 0; i < buffList.Count; i++)
                            {
                                Debuger.LogError("服务器下发buff:" + buffList[i].ToString());

                                int buffid = MazeModel.getInstance().AddBuff(buffList[i].ToString());

                                if (buffid > 0)
                                {
                                    UIManager.GetInstance().SendNotification("maze", "MAZE_UPDATE_BUFF", buffid);
                                }
                            }
                        }
                    }


                    break;
                }
            case 1://下发事件弹泡
                {

                    Debuger.LogError("探索返回......................");

                    // Forwarded as [sub-type, one byte as int, decoded JSON].
                    object[] dataList = new object[3];

                    dataList[0] = subType;

                    dataList[1] = (int)info.readByte();

                    string eventJson = info.readString();

                    dataList[2] = JsonSupport.jsonDecode(eventJson);


                    Debuger.LogError("探索返回:" + dataList[0] + " data:" + dataList[1]);

                    UIManager.GetInstance().SendNotification("86", dataList);

                    break;
                }
            case 2://下发位置
                {


                    // Forwarded as [sub-type, three bytes as int]. Sub-type 5 uses the same shape,
                    // so receivers tell them apart by element 0.
                    object[] dataList = new object[4];


                    dataList[0] = subType;

                    dataList[1] = (int)info.readByte();

                    dataList[2] = (int)info.readByte();

                    dataList[3] = (int)info.readByte();

                    Debuger.LogError("位置下发返回:" + dataList[1] + ":" + dataList[2]);


                    UIManager.GetInstance().SendNotification("86", dataList);


                    break;
                }
            case 4://体力下发
                {
                    // Current and max AP are read as single bytes and the score as an int. No
                    // notification is sent, so the UI sees the new values only when it next reads
                    // the model.
                    MazeModel.getInstance().CurrentAp = info.readByte();

                    MazeModel.getInstance().MaxAp = info.readByte();

                    MazeModel.getInstance().CurrentScore = info.readInt();

                    break;
                }
            case 5://位置移动下发
                {

                    object[] dataList = new object[4];

                    dataList[0] = subType;

                    dataList[1] = (int)info.readByte();

                    dataList[2] = (int)info.readByte();

                    dataList[3] = (int)info.readByte();

                    Debuger.LogError("位置下发返回:" + dataList[1] + ":" + dataList[2] + ":" + dataList[3]);


                    UIManager.GetInstance().SendNotification("86", dataList);


                    break;
                }
        }
    }


    /// <summary>
    /// Shows a prompt chosen by the event config's Type: 9 formats the content with Data, while 10
    /// and 101 show the content unchanged. An unknown event id or any other type shows nothing.
    /// _eventId is cast directly, so it must be a string. The three callbacks pass to AlertView
    /// unchanged.
    /// </summary>
    public void AlertTip(object _eventId, object Data,string CloseWayPar,object CancelCallBack, object ConfirmCallBack, object CloseCallBack)
    {
        if (_eventId == null)
        { return; }
        string eventId = (string)_eventId;

        MazeEventItem cfg = MazeModel.getInstance().GetMazeEventItem(eventId);

        if (cfg == null)
            return;
        switch (cfg.Type)
        {
            case 9://休息
                {
                    MazeEventItem tip = MazeModel.getInstance().GetMazeEventItem(eventId);
                    if (tip == null)
                    { return; }
                    string content = tip.Content;
                    if (Data != null)
                    {
                        // Data fills only the {0} placeholder, since it is passed as a single
                        // object: content "Recover {0}" with Data 20 becomes "Recover 20".
                        content = string.Format(content, Data);
                    }
                    AlertInfo alert = new AlertInfo();
                    alert.Content = content;
                    // Rest and transfer prompts use CLOSE_TIME, while the case 101 prompt uses
                    // CLOSE_CLICK_BUTTON.
                    AlertView.GetInstance().Alert("huodong_migong_recover", alert, "CLOSE_TIME", CancelCallBack, ConfirmCallBack, CloseCallBack,false);
                    break;
                }


            case 10://位置交换
                {
                    MazeEventItem tip = MazeModel.getInstance().GetMazeEventItem(eventId);
                    if (tip == null)
                    { return; }
                    AlertInfo alert = new AlertInfo();
                    alert.Content = tip.Content;
                    AlertView.GetInstance().Alert("huodong_migong_transfer", alert, "CLOSE_TIME", CancelCallBack, ConfirmCallBack, CloseCallBack, false);
                    break;
                }


            case 101://返回上一层
                {
                    MazeEventItem tip = MazeModel.getInstance().GetMazeEventItem(eventId);
                    if (tip == null)
                    { return; }
                    AlertInfo alert = new AlertInfo();
                    alert.Content = tip.Content;
                    AlertView.GetInstance().Alert("tips_erciqueren", alert, "CLOSE_CLICK_BUTTON", CancelCallBack, ConfirmCallBack, CloseCallBack, false);
                    break;
                }

        }
    }
}
