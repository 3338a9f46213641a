/*
 * Mediators that link the map-stage views to their Lua scripts, most of them passing the
 * NewMapStageModel singleton as model data. MapStageMediator also registers handlers for network
 * messages 62 and 49. Message 62 either reloads the player's stage progress into the model or
 * forwards a challenge result to the NewStageItem view. Message 49 tells that view a battle has
 * started.
 */
using UnityEngine;
using System.Collections;

public class MapStageCheckMediator : BaseMediator
{
    protected override void InitMediator()
    {
        NAME = "MapStageCheck";
        LUAName = "MapStageCheck";

        ModelData = new object[] { NewMapStageModel.GetInstance() };

        base.InitMediator();
    }

    protected override void CRegisterAllNotification()
    {
        base.CRegisterAllNotification();
    }
}


public class MapStageItemMediator : BaseMediator
{
    protected override void InitMediator()
    {
        NAME = "NewStageItem";
        LUAName = "NewStageItem";

        ModelData = new object[] { NewMapStageModel.GetInstance() };

        base.InitMediator();
    }

    protected override void CRegisterAllNotification()
    {
        base.CRegisterAllNotification();
    }
}


public class MapStageLoseMediator : BaseMediator
{
    protected override void InitMediator()
    {
        NAME = "newStageLose";
        LUAName = "newStageLose";

        ModelData = new object[] { NewMapStageModel.GetInstance() };

        base.InitMediator();
    }

    protected override void CRegisterAllNotification()
    {
        base.CRegisterAllNotification();
    }
}

public class MapStageMediator : BaseMediator
{
    protected override void InitMediator()
    {
        NAME = "NewMapStage";
        LUAName = "NewMapStage";

        ModelData = new object[] { NewMapStageModel.GetInstance() };

        base.InitMediator();
    }

    protected override void CRegisterAllNotification()
    {
        base.CRegisterAllNotification();
        LNetManager.GetInstance().RegisterRecvHandle(byte.Parse("62"), new RecvHandle(GetMapStageData));
        LNetManager.GetInstance().RegisterRecvHandle(byte.Parse("49"), new RecvHandle(battleStart));
    }

    void GetMapStageData(Packet b2o)
    {
        // Fields are read in the order the packet was written. Status 0 carries progress data,
        // status 2 carries one challenge-result byte, and any other status is ignored.
        byte flag = b2o.readByte();      //返回数据状态码

        if (flag == 0)
        {
            NewMapStageModel.GetInstance().BeginStageId = b2o.readInt();
            NewMapStageModel.GetInstance().curChpterId = b2o.readInt();
            NewMapStageModel.GetInstance().curStageId = b2o.readInt();

            // The map id is derived from the chapter read just before, so curChpterId has to be
            // assigned first.
            NewMapStageModel.GetInstance().curMapId = NewMapStageModel.GetInstance().getMapIdByChapter(NewMapStageModel.GetInstance().curChpterId);

            int count = b2o.readInt();
            // The dictionary is cleared before refilling so that passes from an earlier message do
            // not linger.
            NewMapStageModel.GetInstance().PassStageDictionary.Clear();
            for (int i = 0; i < count; ++i)
            {
                PassStageData data = new PassStageData();
                data.chapterId = b2o.readInt();
                data.mapId = NewMapStageModel.GetInstance().getMapIdByChapter(data.chapterId);
                data.stageId = b2o.readInt();
                
                // Each stage carries a max-count byte followed by one byte for each of the three
                // modes.
                data.MaxCount = b2o.readByte();
                data.ModeCount[0] = b2o.readByte();
                data.ModeCount[1] = b2o.readByte();
                data.ModeCount[2] = b2o.readByte();

                NewMapStageModel.GetInstance().PassStageDictionary.Add(data.stageId, data);
                NewMapStageModel.GetInstance().GetPassDataOfChapter(data);
                
            }

            // These calls come after the loop, when the model already holds every pass from this
            // message.
            NewMapStageModel.GetInstance().SetCurMapId();
            NewMapStageModel.GetInstance().SetCurChapterId();

            int Chapter_count = b2o.readInt();
            NewMapStageModel.GetInstance().ChpterGiftOfMode.Clear();
            for (int i = 0; i < Chapter_count; i++)
            {
                int chapter_id = b2o.readInt();
                string chapter_prise_count = b2o.readString();
                // Each chapter sends a '#'-separated list of per-mode gift counts, and an empty
                // string leaves that chapter out of ChpterGiftOfMode.
                if (chapter_prise_count != null && chapter_prise_count != string.Empty)
                {
                    ArrayList giftList = new ArrayList(SwitchUtil.Split2Int(chapter_prise_count, '#'));
                    NewMapStageModel.GetInstance().ChpterGiftOfMode.Add(chapter_id, giftList);
                }
            }

            NewMapStageModel.GetInstance().EndPassDialogueId = b2o.readInt();

        }
        else if (flag == 2)
        {
            // The result byte is wrapped in a one-element argument array and forwarded to the
            // NewStageItem view as notification "62".
            object[] parms = new object[] { b2o.readByte() };

            Debuger.Log(".............................................关卡挑战结果>>>>>>>>>>>>>" + parms[0]);
            UIManager.GetInstance().SendNotification("NewStageItem", "62", parms, 0);
        }
    }

    void battleStart(Packet b2o)
    {
        // The packet's contents are never read, so its arrival alone triggers the battle-start
        // notification.
        UIManager.GetInstance().SendNotification("NewStageItem", "map_stage_battle_start", null, 0);
    }
}

//消息处理
public class MapStageMenuMediator : BaseMediator
{
    /// <summary>
    /// Unlike the other mediators here, this one sets no NAME, LUAName or ModelData before calling
    /// the base initialiser.
    /// </summary>
    protected override void InitMediator()
    {
        base.InitMediator();
    }

    protected override void CRegisterAllNotification()
    {
        Debug.Log("MapStageMenuMediator -> CRegisterAllNotification");
        base.CRegisterAllNotification();
    
        
    }
}


public class MapStageSweepMediator : BaseMediator
{
    protected override void InitMediator()
    {
        NAME = "MapStageSweep";
        LUAName = "MapStageSweep";

        ModelData = new object[] { NewMapStageModel.GetInstance() };

        base.InitMediator();
    }

    protected override void CRegisterAllNotification()
    {
        base.CRegisterAllNotification();
    }
}

public class MapStageWinMediator : BaseMediator
{
    protected override void InitMediator()
    {
        NAME = "newStageEnd";
        LUAName = "newStageEnd";

        ModelData = new object[] { NewMapStageModel.GetInstance() };

        base.InitMediator();
    }

    protected override void CRegisterAllNotification()
    {
        base.CRegisterAllNotification();
    }
}
