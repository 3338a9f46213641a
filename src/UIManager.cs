/*
 * Keeps a single UIManager that routes string notifications to UI mediators, tracks the stacking
 * order of open panel groups, and wraps packet sending and connection calls. InitLoad must run
 * first: it builds MediatorDic and registers every mediator's handler in RegisterList and the
 * message names it listens to in ObserverMap. Notifications go either to every observer of a
 * message or to one named module. A first SHOW_VIEW for a module loads its panel through
 * CPanelManager instead of calling the handler. Messages that arrive before Lua registration is
 * done are queued in SaveInfoList and replayed when IsLuaInt becomes true. Panels are held as
 * groups in UIPanelList; list order sets depth and decides which view counts as the top one.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// UI管理器
/// </summary>
public class UIManager
{
    /// <summary>
    /// SHOW_VIEW and CLOSE_VIEW are only sent to named modules; RegisterObserver never adds an
    /// observer under these two names.
    /// </summary>
    public const string SHOW_VIEW = "SHOW_VIEW";
    public const string SHOW_VIEW_FINISHED = "SHOW_VIEW_FINISHED";
    public const string CLOSE_VIEW = "CLOSE_VIEW";
    public const string TRANSFER_SCENE = "TRANSFER_SCENE";
    public const string CLICK_SCREEN = "CLICK_SCREEN";
    public const string SLIDER_SCREEN = "SLIDER_SCREEN";
    public const string FRAME_TIME_NOTIFY = "FRAME_TIME_NOTIFY";
    public const string SECOND_TIME_NOTIFY = "SECOND_TIME_NOTIFY";
    public const string VIEW_TOP = "VIEW_TOP";
    public const string GET_VIEW_TOP = "GET_VIEW_TOP";
    public const string INIT_GAME_DATA = "INIT_GAME_DATA";
    public const string RELOGIN = "RELOGIN";
    public const string CLEAR_LOGIN_INFO = "CLEAR_LOGIN_INFO";

    /// <summary>
    /// Signature of each handler stored in RegisterList; for mediators it is bound to
    /// BaseMediator.HandleNotification.
    /// </summary>
    public delegate void ReceiveInfo(string InfoName, object Data);

    private static UIManager _Instance;
    public bool IsInit = false;

    private bool _IsLuaInt;
    private GameObject GreyPanel;

    /// <summary>
    /// Creates the instance on the first call and only then allocates the two static dictionaries,
    /// so they exist before any registration or send.
    /// </summary>
    static public UIManager GetInstance()
    {
        if (_Instance == null)
        {
            _Instance = new UIManager();
            RegisterList = new Dictionary<string, ReceiveInfo>();
            UnUIModulesRegisters = new Dictionary<string, BaseMediator>();
        }
        return _Instance;
    }

    /// 视图注册
    private  static Dictionary<string, ReceiveInfo> RegisterList;
    /// <summary>
    /// Used as a set of module names, with every value null: a name is added the first time its
    /// SHOW_VIEW is passed to CPanelManager.ShowPanel, so later messages to that module go to its
    /// handler. Clear empties it.
    /// </summary>
    private static Dictionary<string, BaseMediator> UnUIModulesRegisters;

    /// 视图中介者注册
    private Dictionary<string, BaseMediator> MediatorDic;

    //通知栏层
    public GameObject NoticeLayer;
    //Tips层
    public GameObject TipsLayer;

    /// Dictionary<通知名，Dictionary<模块名>>
    private Dictionary<string, List<string>> ObserverMap = new Dictionary<string, List<string>>();

    /// UI面板集，用于背景变灰判断及面板深度排序时获取
    public List<List<UIPanel>> UIPanelList = new List<List<UIPanel>>();

    private int m_CurServerType;
    public int CurServerType { get { return m_CurServerType; } }

    public int CurMaxDepth = 0;

    private Texture2D UIShaderScreenshot;
    private GameObject UITweenObject;

    /// <summary>
    /// Needs InitLoad to have run, since MediatorDic is null before that. Setting IsLuaInt last
    /// means every mediator has registered with Lua before the queued messages are replayed.
    /// </summary>
    public void InitMainGame()
    {
        foreach (BaseMediator mBaseMediator in MediatorDic.Values)
        {
            mBaseMediator.IniLuaRegister();
        }
        this.IsLuaInt = true;
    }

    /// <summary>
    /// Re-registers only the mediators InitLoad flagged as needed before loading; it leaves
    /// IsLuaInt unchanged, so the queue is not replayed.
    /// </summary>
    public void InitLoadLua()
    {
        foreach (BaseMediator mBaseMediator in LoadMediators)
        {
            mBaseMediator.IniLuaRegister();
        }
    }

    public bool IsLuaInt
    {
        get
        {
            return _IsLuaInt;
        }
        set
        {
            // The field is assigned before the replay, so messages replayed now that still find no
            // receiver are dropped instead of queued again. Setting false, as Clear does, replays
            // nothing.
            _IsLuaInt = value;
            //已经登陆完毕 发送未发送的消息
            if (_IsLuaInt)
            {
                ExcuteTransferSceneInfo();
            }
        }
    }

    public void InitLoad()
    {
        // IsInit is set before the registrations, so a second call returns even if the first call
        // failed partway.
        if (IsInit)
        {
            return;
        }
        // ModulesLibs.IniUIModules runs before any mediator is created, and TrueSendNotification
        // later reads ModulesLibs.ModuleToResourceDic.
        ModulesLibs.IniUIModules();
        MediatorDic = new Dictionary<string, BaseMediator>();
        IsInit = true;

        //加载完成lua后显示的界面
        RegisterMediator(new LoginMediator(), true);
        // Passing true adds the mediator to LoadMediators and runs IniLuaRegister at once. The
        // mediators below wait for InitMainGame. Each NAME must be unique: RegisterModel logs a
        // repeat, then MediatorDic.Add throws and the rest of InitLoad does not run.
        RegisterMediator(new NewHandMediator(), true);
        RegisterMediator(new LoadingMediator(), true);
        RegisterMediator(new LoginNoticeMediator(), true);
        RegisterMediator(new ServerListMediator(), true);
        RegisterMediator(new WaitingMediator(), true);
        RegisterMediator(new BattleMediator(), true);
        RegisterMediator(new BattleStatiMediator(), true);
        RegisterMediator(new BattleLoseMediator(), true);
        RegisterMediator(new TencentLoginMediator(), true);

        //mainMenu
        RegisterMediator(new GameRoleInfoMeditor());
        RegisterMediator(new MainMenuNewMediator());
        //mainMenuActivity
        RegisterMediator(new MainMenuAdventureMediator());
        RegisterMediator(new MainMenuFetterMediator());
        RegisterMediator(new MainMenuTipMediator());

        RegisterMediator(new TopLinkMediator());
        RegisterMediator(new MapStageMediator());
        RegisterMediator(new MapStageSweepMediator());
        RegisterMediator(new MapStageCheckMediator());
        RegisterMediator(new MapStageItemMediator());

        RegisterMediator(new DialogueFrameExMediator());

        RegisterMediator(new ChatMainMediator());
        RegisterMediator(new ChatShowMediator());

        RegisterMediator(new LineUpInfoMediator());
        RegisterMediator(new LineUpMediator());
        RegisterMediator(new OtherLineUpMediator());
        RegisterMediator(new LineUpCardListMediator());

        //mapStage
        RegisterMediator(new MapStageWinMediator());
        RegisterMediator(new MapStageLoseMediator());

        //mainMenuActivity
        RegisterMediator(new OpActivitiesMediator());
        RegisterMediator(new SendMoneyMediator());
        RegisterMediator(new FirstMeetMediator());
        RegisterMediator(new CDKEYMediator());
        RegisterMediator(new CommonTextMediator());
        RegisterMediator(new CaseClassMediator());
        RegisterMediator(new RotateHappyMediator());
        RegisterMediator(new CatDiamondMediator());
        RegisterMediator(new BetaGiftMediator());
        RegisterMediator(new GeneralExchangeMediator());
        RegisterMediator(new GrowPlanMediator());
        RegisterMediator(new MemberWelfareMediator());
        RegisterMediator(new VIPGetMediator());

        //vip
        RegisterMediator(new VipMediator());
        RegisterMediator(new VipUpgradMediator());

        RegisterMediator(new SignInMediator());
        RegisterMediator(new SignInPerDayMediator());
        RegisterMediator(new SignIn7DayMediator());

        RegisterMediator(new SystemSettingMediator());
        RegisterMediator(new SystemSettingCdkeyMediator());
        RegisterMediator(new SystemSettingKefuMediator());
        RegisterMediator(new SystemSettingGaimMediator());
        RegisterMediator(new SystemSettingTouMediator());

        RegisterMediator(new WorldBossMediator());
        RegisterMediator(new WorldBossListMediator());
        RegisterMediator(new WorldBossSweepMediator());
        RegisterMediator(new WorldBossWarEndMediator());

        RegisterMediator(new BagMediator());
        RegisterMediator(new BagTipsMediator());

        RegisterMediator(new CardDetailMediator());
        RegisterMediator(new CardUpdateQualityMediator());
        RegisterMediator(new CardUpdateStarMediator());
        RegisterMediator(new CardUpdateLevelMediator());
        RegisterMediator(new CardIllustratedMediator());
        RegisterMediator(new HunterMapMediator());
        RegisterMediator(new CardStuffChooseMediator());
        RegisterMediator(new CardPropertyMediator());
        RegisterMediator(new CardExchangeMediator());
        RegisterMediator(new CardCompositionMediator());
        RegisterMediator(new CardCompositionMaterialMediator());
        RegisterMediator(new RecycleMediator());
        RegisterMediator(new DrawCardMediator());

        RegisterMediator(new RwMissonMediator());
        RegisterMediator(new RwMissionDetailsMediator());
        RegisterMediator(new RwMissionRoleMediator());
        RegisterMediator(new RwMissionSettlementMediator());
        RegisterMediator(new NoticeMediator());
        RegisterMediator(new EmailListMediator());
        RegisterMediator(new EmailContentMediator());

        RegisterMediator(new SkyArenaMenuMediator());
        RegisterMediator(new SkyArenaMenuPipeiMediator());
        RegisterMediator(new SkyArenaMenuSaichengMediator());
        RegisterMediator(new SkyArenaSettlementRankChangeMediator());
        RegisterMediator(new SkyArenaSettlementZGMediator());
        RegisterMediator(new SkyArenaSettlementSJJSMediator());
        RegisterMediator(new SkyArenaSettlementWJSMediator());
        RegisterMediator(new SkyArenaSettlementJSMediator());
        RegisterMediator(new SkyArenaWinMediator());
        RegisterMediator(new SkyArenaLoseMediator());

        RegisterMediator(new AchievementAndDailyMediator());
        RegisterMediator(new DailyGiftMediator());
        RegisterMediator(new FirstRechargeMediator());
        RegisterMediator(new OnlineChestMediator());
        RegisterMediator(new Open7DayMediator());
        RegisterMediator(new LimitRechargeMediator());
        RegisterMediator(new TipsProfitMediator());

        RegisterMediator(new TowerBattleMediator());
        RegisterMediator(new TowerBattleTopLVMediator());
        RegisterMediator(new TowerBattleWinMediator());
        RegisterMediator(new TowerGsLowMediator());

        RegisterMediator(new ArenaBattleMediator());
        RegisterMediator(new ArenaBattleChooseRivalMediator());
        RegisterMediator(new ArenaBattleCheckRecordMediator());
        RegisterMediator(new ArenaBattleCheckRankMediator());
        RegisterMediator(new ArenaBattleWinMediator());
        RegisterMediator(new ArenaBattleLoseMediator());

        RegisterMediator(new AchieveAwardMediator());
        RegisterMediator(new AssistantGroupMediator());

        RegisterMediator(new ShopMediator());
        RegisterMediator(new ShopBuyTipsMediator());

        RegisterMediator(new HunterExploreMediator());
        RegisterMediator(new HunterExploreDstMediator());
        RegisterMediator(new HunterExploreDispatchMediator());
        RegisterMediator(new HunterExploreRoleMediator());
        RegisterMediator(new HunterExploreCheckProfitMediator());
        RegisterMediator(new ExplorationMediator());

        RegisterMediator(new ThreeBrushesMediator());
        RegisterMediator(new BigWheelMediator());
        RegisterMediator(new BigWheelRankMediator());

        RegisterMediator(new TrainingStrengthMediator());
        RegisterMediator(new TrainingStrengthMenuMediator());
        RegisterMediator(new TrainingStrengthPropertyMediator());

        RegisterMediator(new ExchangeCoinMediator());
        RegisterMediator(new ExchangePowerMediator());
        RegisterMediator(new PlayTipsMediator());
        RegisterMediator(new LookrulesMediator());

        RegisterMediator(new GuideUIMediator());

        RegisterMediator(new AssistantMediator());

        RegisterMediator(new ChartMediator());
        RegisterMediator(new ChartAddMediator());

        RegisterMediator(new SocialMediator());
        RegisterMediator(new FriendApplyMediator());
        RegisterMediator(new FriendGetEnergyMediator());
        RegisterMediator(new FriendGiveEnergyMediator());
        RegisterMediator(new FriendWinMediator());

        RegisterMediator(new EquipSingleMediator());
        RegisterMediator(new EquipUpgradeMediator());
        RegisterMediator(new EquipSuitMediator());
        RegisterMediator(new EquipWashMediator());

        RegisterMediator(new PowerItemMediator());
        RegisterMediator(new PreviewHunterMediator());
        RegisterMediator(new PayWayMediator());
        RegisterMediator(new MindRankMediator());

        RegisterMediator(new GuildMediator());
        RegisterMediator(new GuildLogMediator());
        RegisterMediator(new GuildManagerMediator());
        RegisterMediator(new GuildCreateMediator());
        RegisterMediator(new GuildApplyMediator());
        RegisterMediator(new GuildOtherMediator());
        RegisterMediator(new GuildBadgeMediator());
        RegisterMediator(new GuildMemberMediator());
        RegisterMediator(new GuildTipsMediator());
        RegisterMediator(new GuildChangeTextMediator());
        RegisterMediator(new GuildPowerMediator());
        RegisterMediator(new GuildConstructionMediator());
        RegisterMediator(new GuildShopMediator());
        RegisterMediator(new GuildConstructionTipsMediator());
        RegisterMediator(new GuildStageMediator());
        RegisterMediator(new GuildBossMediator());
        RegisterMediator(new GuildInspireMediator());
        RegisterMediator(new GuildRankMediator());
        RegisterMediator(new GuildStageLogMediator());
        RegisterMediator(new GuildBossBuffListMediator());

        RegisterMediator(new CardWashMediator());
        RegisterMediator(new RobResourceMediator());
        RegisterMediator(new RobResourceTipsMediator());

        RegisterMediator(new LittleHelperMediator());
        RegisterMediator(new LittleHelperDetailMediator());
        RegisterMediator(new MazeMediator());

        RegisterMediator(new RebirthMediator());

        RegisterMediator(new SearchMediator());
    }

    /// <summary>
    /// Holds the mediators registered with IsNeedLuaBeforeLoad so InitLoadLua can repeat their Lua
    /// registration.
    /// </summary>
    private List<BaseMediator> LoadMediators = new List<BaseMediator>();

    private void RegisterMediator(BaseMediator UIMediator, bool IsNeedLuaBeforeLoad = false)
    {
        // NAME becomes the key in RegisterList, MediatorDic and every observer list, so it is the
        // module name that notifications are addressed to.
        string ModelName = UIMediator.NAME;

        if (IsNeedLuaBeforeLoad)
        {
            LoadMediators.Add(UIMediator);
            UIMediator.IniLuaRegister();
        }

        // MessageList does two jobs: RegisterModel subscribes the module to these names, and
        // TrueSendNotification uses the same list to decide which direct messages reach the
        // handler.
        List<string> ListNotification = UIMediator.MessageList;
        RegisterModel(ModelName, new ReceiveInfo(UIMediator.HandleNotification), ListNotification);
        MediatorDic.Add(ModelName, UIMediator);
    }

    public BaseMediator GetMediatorByModuleName(string ModuleName)
    {
        BaseMediator UIMediator = null;

        if(MediatorDic.ContainsKey(ModuleName))
        {
            UIMediator = MediatorDic[ModuleName];
        }

        return UIMediator;
    }

    /// 页面注册,消息代理
    private void RegisterModel(string ModelName, ReceiveInfo Call, List<string> ListNotification)
    {
        // A repeated name is only logged. The next line overwrites the handler, so the last
        // registration wins in RegisterList.
        if (RegisterList.ContainsKey(ModelName))
        {
            Debug.LogException(new Exception(ModelName + "模块已被注册"));
        }

        RegisterList[ModelName] = Call;

        RegisterObserver(ModelName, ListNotification);
    }

    /// <summary>
    /// Public, so a module can add subscriptions after registration. A module is added at most once
    /// per message name.
    /// </summary>
    public void RegisterObserver(string ModelName, List<string> ListNotification)
    {
        foreach (string InfoName in ListNotification)
        {
            if (!ObserverMap.ContainsKey(InfoName))
            {
                // The key is created even for SHOW_VIEW and CLOSE_VIEW. If any module lists them,
                // a broadcast of those names finds an empty list, reaches no one, and is not
                // queued either.
                ObserverMap[InfoName] = new List<string>();
            }
            if (InfoName != SHOW_VIEW && InfoName != CLOSE_VIEW && !ObserverMap[InfoName].Contains(ModelName))
            {
                ObserverMap[InfoName].Add(ModelName);
            }
        }
    }

    /// 场景切换时,AddTransferSceneInfo保存数据满足条件,执行发送数据
    private List<InfoSaveStuct> SaveInfoList = new List<InfoSaveStuct>();

    /// <summary>
    /// One deferred message. ModuleName null means it is replayed as a broadcast; otherwise it is
    /// replayed to that one module.
    /// </summary>
    public class InfoSaveStuct
    {
        public string ModuleName;
        public string InfoName;
        public object Data;
    }

    public void AddTransferSceneInfo(InfoSaveStuct Data)
    {
        SaveInfoList.Add(Data);
    }

    /// <summary>
    /// Same as AddTransferSceneInfo, but builds the record from separate values.
    /// </summary>
    public void AddTransferSceneInfoTwo(string ModuleName, string InfoName, object Data)
    {
        InfoSaveStuct saveInfo = new InfoSaveStuct();
        saveInfo.ModuleName = ModuleName;
        saveInfo.InfoName = InfoName;
        saveInfo.Data = Data;
        SaveInfoList.Add(saveInfo);
    }

    /// <summary>
    /// Replays in insertion order, then clears everything, including messages that found no
    /// receiver during the replay.
    /// </summary>
    public void ExcuteTransferSceneInfo()
    {
        foreach (InfoSaveStuct saveInfo in SaveInfoList)
        {
            if (saveInfo.ModuleName == null)
            {
                SendNotification(saveInfo.InfoName, saveInfo.Data);
            }
            else
            {
                SendNotification(saveInfo.ModuleName, saveInfo.InfoName, saveInfo.Data);
            }
        }
        SaveInfoList.Clear();
    }

    /// <summary>
    /// Broadcast form: reaches every module that listed InfoName in its MessageList.
    /// </summary>
    public void SendNotification(string InfoName, object Data)
    {
        // A ScreenEvent goes to AlertView before the observer lookup, so it arrives there even
        // when no module observes InfoName.
        if (Data != null && Data is ScreenEvent) 
        {
            AlertView.GetInstance().ReceiveScreenEvent(Data as ScreenEvent);
        }
        //消息存在，发送该消息给关注该消息的对面
        if(ObserverMap.ContainsKey(InfoName))
        {
            //  ObserverMap 保存 通知到界面得单元。
            List<string> ObserverList = ObserverMap[InfoName];
            // Each observer goes through the single-module overload with no delay, so SHOW_VIEW
            // loading and the Lua readiness checks apply to each one separately.
            foreach (string ModuleName in ObserverList)
            {
                SendNotification(ModuleName, InfoName, Data);
            }
        }
        else
        {
            // An unknown message name is kept only while Lua is not ready and is replayed later as
            // a broadcast. After Lua is ready it is dropped.
            if (!IsLuaInt)
            {
                InfoSaveStuct infoSaveStuct = new InfoSaveStuct();
                infoSaveStuct.InfoName = InfoName;
                infoSaveStuct.Data = Data;
                AddTransferSceneInfo(infoSaveStuct);
            }
        }
    }

    /// <summary>
    /// Single-module form. A positive DelayTime defers the send through the game timer. Zero or a
    /// negative value sends at once.
    /// </summary>
    public void SendNotification(string ModelName, string InfoName, object Data, float DelayTime = 0)
    {
        if (DelayTime > 0)
        {
            NormlTimerEvent TimeEvent = new NormlTimerEvent();
            // The closure captures ModelName, InfoName and Data, so the delayed call uses the
            // values from this call.
            TimeEvent.CallbackEvent = delegate()
            {
                TrueSendNotification(ModelName, InfoName, Data);
            };
            GameApp.Instance.GameTimeManager.AddTimer(DelayTime, TimeEvent);
        }
        else
        {
            TrueSendNotification(ModelName, InfoName, Data);
        }
    }

    /// <summary>
    /// Handles one module: the first SHOW_VIEW loads the panel, and any other message goes to the
    /// registered handler. For example, the first SHOW_VIEW to a module calls ShowPanel and records
    /// the name; a second SHOW_VIEW to it calls the mediator's HandleNotification.
    /// </summary>
    private void TrueSendNotification(string ModelName, string InfoName, object Data)
    {
        //模块未注册
        if (!UnUIModulesRegisters.ContainsKey(ModelName) && InfoName == UIManager.SHOW_VIEW)
        {
            // A module with a resource entry is shown from that resource. The module, message and
            // data are passed along, and its mediator is marked IsLoading while the panel loads.
            if (ModulesLibs.ModuleToResourceDic.ContainsKey(ModelName))
            {
                BaseMediator UIMediator = this.GetMediatorByModuleName(ModelName);
                if (UIMediator != null)
                {
                    UIMediator.IsLoading = true;
                }
                CPanelManager.Instance.ShowPanel(ModulesLibs.ModuleToResourceDic[ModelName], ModelName, InfoName, Data);
            }
            else
            {
                // Without a resource entry, the module name itself is passed as the panel and no
                // message or data is forwarded.
                CPanelManager.Instance.ShowPanel(ModelName, null, null, null);
            }
            // Add cannot meet an existing key here because the branch condition already checked
            // ContainsKey.
            UnUIModulesRegisters.Add(ModelName, null);
        }
        else if (RegisterList.ContainsKey(ModelName) && RegisterList[ModelName] != null)
        {
            //发送给特定对象
            BaseMediator UIMediator = this.GetMediatorByModuleName(ModelName);
            // The handler is called only when the message is in the mediator's MessageList and the
            // mediator has finished Lua registration.
            if (UIMediator.MessageList.IndexOf(InfoName) > -1 && UIMediator.IsInitLua)
            {
                if (!UIMediator.IsInitLua)
                {
                    UIMediator.IniLuaRegister();
                }
                RegisterList[ModelName](InfoName, Data);
            }
            else
            {
                // An undelivered message is queued, with its module name, only when both the
                // mediator and the manager are still without Lua. Otherwise it is dropped.
                if (!UIMediator.IsInitLua && !this.IsLuaInt)
                {
                    InfoSaveStuct infoSaveStuct = new InfoSaveStuct();
                    infoSaveStuct.ModuleName = ModelName;
                    infoSaveStuct.InfoName = InfoName;
                    infoSaveStuct.Data = Data;
                    AddTransferSceneInfo(infoSaveStuct);
                }
            }
        }
    }

    /// <summary>
    /// serverType is stored before connecting and exposed through CurServerType. Any existing
    /// connection is closed first, so the manager keeps at most one connection.
    /// </summary>
    public void ConnectToServer(string ip, int port, int serverType)
    {
        m_CurServerType = serverType;
        //关闭重置
        LNetManager.GetInstance().Close();
        LNetManager.GetInstance().ConnectServer(ip, port);
    }

    public void CloseServer()
    {
        LNetManager.GetInstance().Close();
    }

    public void ReLogin()
    {
        // The flag is cleared before any work starts. The rest runs later through GameApp's async
        // callbacks.
        GameApp.Instance.IsAllEnterGameProtocolReceived = false;
        GameApp.AsyncFinishCallBack CallBack = delegate()
        {
            LNetManager.GetInstance().Close();

            GetInstance().SendNotification(CLEAR_LOGIN_INFO, null);

            // SDK logout runs only when the SDK is in use, initialized and logged in.
            if (SDKManager.GetInstance().IsSDK && SDKManager.GetInstance().IsInit && SDKManager.GetInstance().IsLogin)
            {
                SDKManager.GetInstance().Logout();
            }

            // Outside the Login state, modules get RELOGIN and the scene changes. In the Login
            // state only the connection is closed and login info cleared.
            if (GameApp.Instance.State != GameState.Login)
            {
                GetInstance().SendNotification("waiting", UIManager.SHOW_VIEW, null); //重连之前关闭场景，可能会遇到界面的请求消息，导致无法连接 
                GetInstance().SendNotification(RELOGIN , null);
                SceneManager.Instance.gotoScene("denglu");
            }
        };

        // Runs after CallBack and hides the "waiting" view that CallBack or the battle branch
        // showed.
        GameApp.AsyncFinishCallBack FinishCallBack = delegate()
        {
            GetInstance().SendNotification("waiting", UIManager.CLOSE_VIEW, null);
        };

        // In battle, the battle is destroyed first and the reconnect callbacks are queued from its
        // destroy callback. When the state is Battle but BattleApp.Instance is null, neither
        // callback is queued.
        if (GameApp.Instance.State == GameState.Battle)
        {
            BattleApp.DestroyCallBack DCallBack = delegate()
            {
                GameApp.Instance.AddAsyncCallBack(CallBack, FinishCallBack);
            };
            if (BattleApp.Instance != null)
            {
                GetInstance().SendNotification("waiting", UIManager.SHOW_VIEW, null);
                BattleApp.Instance.Destroy(DCallBack);
            }
        }
        else
        {
            GameApp.Instance.AddAsyncCallBack(CallBack, FinishCallBack);
        }
    }

    /// <summary>
    /// An unknown name does nothing. The module is removed from RegisterList, MediatorDic and every
    /// observer list, but not from LoadMediators or UnUIModulesRegisters.
    /// </summary>
    public void UnRegisterModel(string ModelName)
    {
        if (RegisterList.ContainsKey(ModelName))
        {
            RegisterList.Remove(ModelName);
            MediatorDic.Remove(ModelName);
            foreach (List<string> ObserverList in ObserverMap.Values)
            {
                ObserverList.Remove(ModelName);
            }
        }
    }

    private void CheckLoading(string PID, LuaInterface.LuaTable Data)
    {
        // Turns the Lua argument table into the object[] shape the other overload reads, { {
        // value, "string" } }. Only the first field's value is taken; Lua tables index from 1.
        string info = String.Empty;
        if (Data.Values.Count > 0)
        {
            LuaInterface.LuaTable tableInfo = Data[1] as LuaInterface.LuaTable;
            if (tableInfo.Values.Count > 0)
            {
                if (tableInfo[1] == null)
                {
                    // A null first value skips the loading check entirely.
                    return;
                }
                info = tableInfo[1].ToString();
            }
        }
        CheckLoading(PID, new object[] { new object[] { info, "string" } });
    }

    /// <summary>
    /// 发送至服务端
    /// </summary>
    public void SendMessageToServer(string PID, LuaInterface.LuaTable Data)
    {
        // The loading check runs before the packet is built. Each entry of Data is a Lua table
        // holding the value at index 1 and its type name at index 2.
        CheckLoading(PID, Data);

        Packet o2bd = new Packet();
        // PID is the numeric packet id as text; int.Parse throws on non-numeric input.
        o2bd.BeginPacket(int.Parse(PID));
        int index = 0;
        foreach (LuaInterface.LuaTable Info in Data.Values)
        {
            if (Info[1] == null)
            {
                // A null value returns before EndPacket and Send, so nothing from this call is
                // sent.
                return;
            }
            switch (Info[2].ToString())
            {
                case "string":
                    string serverDatastr = Info[1].ToString();
                    // String fields of packet 37 that lack "guide" are also reported through
                    // SendNewHandOperationData. For example, "abc" at leader level 5 becomes
                    // "guide:log:37:abc:5". That report contains "guide", so it is not reported
                    // again and does not show the loading mask. It is sent before this packet.
                    if (PID == "37" && !serverDatastr.Contains("guide"))
                    {
                        string sendSeverDatastr = "guide:log:" + PID + ":" + serverDatastr + ":" + Leader.Instance.Level;
                        SendNewHandOperationData(sendSeverDatastr);
                    }
                    // The string goes into the packet unchanged; only the report has the added
                    // prefix.
                    o2bd.writeString(serverDatastr);
                    break;
                // Numeric values are sent as text and parsed to the wire type. Out-of-range or
                // non-numeric text throws before anything is sent. A type name not in this switch
                // adds no field.
                case "byte":
                    o2bd.writeByte(byte.Parse(Info[1].ToString()));
                    break;
                case "int":
                    o2bd.writeInt(int.Parse(Info[1].ToString()));
                    break;
                case "short":
                    o2bd.writeShort(short.Parse(Info[1].ToString()));
                    break;
                case "long":
                    o2bd.writeLong(long.Parse(Info[1].ToString()));
                    break;
            }
            index++;
        }
        o2bd.EndPacket();

        LNetManager.GetInstance().Send(o2bd);
    }
    /// <summary>
    /// C#-side version of SendMessageToServer. Each element is an object[] with the value at index
    /// 0 and the type name at index 1. It has no null-value check and no guide reporting.
    /// </summary>
    public void CSharpSendMessageToServer(string PID, object[] Data)
    {
        CheckLoading(PID, Data);

        Packet o2bd = new Packet();
        o2bd.BeginPacket(int.Parse(PID));
        int index = 0;
        foreach (object[] Info in Data)
        {
            switch (Info[1].ToString())
            {
                case "string":
                    o2bd.writeString(Info[0].ToString());
                    break;
                case "byte":
                    o2bd.writeByte(byte.Parse(Info[0].ToString()));
                    break;
                case "int":
                    o2bd.writeInt(int.Parse(Info[0].ToString()));
                    break;
                case "short":
                    o2bd.writeShort(short.Parse(Info[0].ToString()));
                    break;
                case "long":
                    o2bd.writeLong(long.Parse(Info[0].ToString()));
                    break;
            }
            index++;
        }
        o2bd.EndPacket();

        LNetManager.GetInstance().Send(o2bd);
    }

    public void SendNewHandOperationData(string info)
    {
        // Reports are sent only while connected and only up to leader level 20. For example, level
        // 21 sends nothing.
        if (!LNetManager.GetInstance().Connected || Leader.Instance.Level > 20)
        {
            return;
        }
        // Wrapped in the { { value, "string" } } shape, so packet 37 carries one string field.
        object[] arg = new object[] { new object[] { info, "string" } };
        UIManager.GetInstance().CSharpSendMessageToServer("37", arg);
    }

    /// <summary>
    /// Decides whether sending PID should arm the network loading indicator through
    /// ReadyShowLoading. PIDs not listed here never arm it.
    /// </summary>
    private void CheckLoading(string PID, object[] Data)
    {
        switch (PID)
        {
            case "0":
            case "1":
            case "16":
            case "18":
            case "19":
            case "39":
            case "41":
            case "71":
            case "72":
                {
                    LNetManager.GetInstance().ReadyShowLoading();
                }
                break;
            // For 37, only the first field is checked; a value containing "guide" skips the
            // loading indicator.
            case "37":
                {
                    //新手引导不锁屏
                    if (Data != null && Data.Length > 0)
                    {
                        object[] DataInfo = Data[0] as object[];
                        if (DataInfo != null && DataInfo.Length > 0)
                        {
                            string Info = DataInfo[0].ToString();
                            if (!Info.Contains("guide"))
                            {
                                LNetManager.GetInstance().ReadyShowLoading();
                            }
                        }
                    }
                }
                break;
        }
    }

    public void SendToServer(Packet o2b)
    {
        LNetManager.GetInstance().Send(o2b);
    }

    public void CloseConnect()
    {
        LNetManager.GetInstance().Close();
    }

    /// <summary>
    /// The object is activated and attached to one of three layers by name. Any other name keeps
    /// the current parent.
    /// </summary>
    public void AddChildToLayer(GameObject Target, string Layer="UIRoot")
    {
        Target.SetActive(true);
        if (Layer == "UIRoot")
        {
            // Assigning transform.parent keeps the world transform, so the local scale is reset to
            // 1 afterwards.
            Target.transform.parent = CPanelManager.Instance.UIRoot.transform;
        }
        else if (Layer == "NoticeLayer")
        {
            Target.transform.parent = NoticeLayer.transform;
        }
        else if (Layer == "TipsLayer")
        {
            Target.transform.parent = TipsLayer.transform;
        }
        Target.transform.localScale = new Vector3(1f, 1f, 1f);
    }

    /// <summary>
    /// With IsSetParent false, the object is only activated; its parent and scale are left as they
    /// are.
    /// </summary>
    public void AddChild(GameObject Target, bool IsSetParent = true)
    {
        Target.SetActive(true);
        if (IsSetParent)
        {
            Target.transform.parent = CPanelManager.Instance.UIRoot.transform;
            Target.transform.localScale = new Vector3(1f, 1f, 1f);
        }
    }

    /// <summary>
    /// By default the object is only hidden, so it can be shown again. Destroy removes it at the
    /// end of the frame, not at once.
    /// </summary>
    public void RemoveChild(GameObject Target, bool IsDestroy = false)
    {
        if (IsDestroy)
        {
            MonoBehaviour.Destroy(Target);
        }
        else
        {
            Target.SetActive(false);
        }
    }

    /// <summary>
    /// Searches the direct children first, then depth-first in child order, returning the first
    /// match or null.
    /// </summary>
    public GameObject GetChildByName(GameObject Parent, string ChildName,bool IsDepth = true)
    {
        Transform ChildTransform = null;
        GameObject ChildObject = null;
        Transform SubTransform = null;
        ChildTransform = Parent.transform.FindChild(ChildName);

        if (ChildTransform != null)
        {
            ChildObject = ChildTransform.gameObject;
        }
        else if (IsDepth)
        {
            int Count = Parent.transform.childCount;
            for (int Index = 0; Index < Count; Index++)
            {
                ChildTransform = Parent.transform.GetChild(Index);
                // Each child's own children are checked before recursing into that child. The
                // recursive call uses the default IsDepth of true, so the whole subtree is
                // searched.
                SubTransform = ChildTransform.FindChild(ChildName);
                if (SubTransform != null)
                {
                    ChildObject = SubTransform.gameObject;
                    break;
                }
                else
                {
                    ChildObject = GetChildByName(ChildTransform.gameObject, ChildName);
                    if (ChildObject != null)
                    {
                        break;
                    }
                }
            }
        }
        return ChildObject;
    }

    /// <summary>
    /// DestroyImmediate removes the object at once, within this call, unlike RemoveChild.
    /// </summary>
    public void Destroy(object Target)
    {
        if (Target is GameObject)
        {
            MonoBehaviour.DestroyImmediate(Target as GameObject);
        }
        if (Target is Component)
        {
            MonoBehaviour.DestroyImmediate(Target as Component);
        }
    }

    /// 添加子界面引用，用于深度排序
    public void AddUIPanel(List<UIPanel> Panel)
    {
        // Each entry is one view's group of panels; index 0 is the main panel. List order is
        // stacking order, with the last group on top.
        UIPanelList.Add(Panel);
    }

    /// 删除子界面引用
    public void RemoveUIPanel(UIPanel MainPanel)
    { 
        // A group is found if it contains the panel at any position, not only as the main panel.
        // Only the first matching group is removed.
        List<UIPanel> Panels = null;
        //获取主界面面板引用
        foreach (List<UIPanel> SubPanels in UIPanelList)
        {
            int Index = SubPanels.IndexOf(MainPanel);
            if (Index >= 0)
            {
                Panels = SubPanels;
                break;
            }
        }
        if (Panels != null)
        {
            UIPanelList.Remove(Panels);
        }
    }

    /// 视图入栈
    public void FrontPanelAndRefresh(UIPanel Target)
    {
        // Index ends as the position of the group holding Target, because it is incremented before
        // each match check.
        int Index = -1;

        //  开启主菜单中得第二个活动面板时，会让第二个活动面板的深度移动到UIPanelList的末尾，但是第一个主菜单活动面板深度并没有改变
        //  打开第三个活动面板是，会移动第三个活动面板深度并同时改变第一个主菜单活动面板深度。最终置顶顺序不正确。
        
        List<UIPanel> MainPanel = null;

        //  获取主界面面板引用
        foreach (List<UIPanel> SubPanels in UIPanelList)
        {
            int SubIndex = SubPanels.IndexOf(Target);
            Index++;
            if (SubIndex >= 0)
            {
                MainPanel = SubPanels;
                break;
            }
        }

        if (MainPanel != null)
        {
            // Moving the group to the end puts it on top for the renumbering below, for CheckIsTop
            // and for CloseTopView.
            UIPanelList.RemoveAt(Index);
            UIPanelList.Add(MainPanel);
        }

        //  根据UIPanelList得排序结果  设置每一个UIPanelList其中子界面的深度。
        int PanelIndex = 0;
        foreach (List<UIPanel> SubPanels in UIPanelList) // 主界面子界面
        {
            bool IsChanged = false;
            PanelIndex++;
            foreach (UIPanel mUIPanel in SubPanels)
            {
                if (mUIPanel == null)
                {
                    continue;
                }
                mUIPanel.depth = PanelIndex;       // 设置深度
                // 如果这个子界面属性是  falg = false； 证明子界面是被放置到最上层，让他显示进来了。同时 使用IsChanged记录已设置IsShowFrontOnParent = false 的界面。
                PanelIndex++;
                if (!mUIPanel.IsShowFrontOnParent)
                {
                    IsChanged = true;
                }
            }
            // Runs only when the group has a panel with IsShowFrontOnParent false. Such a panel
            // trades depth with the main panel if it is above it, so it ends up below it. With
            // a0=3 and a1=4 and a1 false, a0 becomes 4 and a1 becomes 3.
            if (IsChanged)
            {
                int SubMax = SubPanels.Count;

                for (int SubIndex = SubMax - 1; SubIndex >= 0; SubIndex--)
                {
                    if (!SubPanels[SubIndex].IsShowFrontOnParent)
                    {
                        int MinDepth = SubPanels[0].depth;
                        if (MinDepth < SubPanels[SubIndex].depth)
                        {
                            SubPanels[0].depth = SubPanels[SubIndex].depth;
                            SubPanels[SubIndex].depth = MinDepth;
                        }
                    }
                    else
                    {
                        // A panel that should show in front trades depth with the main panel if
                        // the main panel is above it, so it ends up on top.
                        int MaxDepth = SubPanels[0].depth;
                        if (MaxDepth > SubPanels[SubIndex].depth)
                        {
                            SubPanels[0].depth = SubPanels[SubIndex].depth;
                            SubPanels[SubIndex].depth = MaxDepth;
                        }
                    }
                }
            }
        }
        // A Target in no group gets the next free depth above all groups, for example 5 in the
        // trace above.
        if (MainPanel == null)
        {
            Target.depth = PanelIndex;
        }
    }

    public bool CheckIsTop(UIPanel m_Panel)
    {
        // Uses list order, not depth: true only when the panel is in the last group.
        int Index = UIPanelList.Count;
        if (Index > 0)
        {
            List<UIPanel> MainPanel = UIPanelList[Index - 1];
            if (MainPanel.IndexOf(m_Panel) > -1)
            {
                return true;
            }
        }
        return false;
    }

    /// 关闭栈顶界面
    public void CloseTopView()
    {
        // Only the last group is handled. The first panel with a BaseUIView closes through
        // CloseView, and the method returns. Panels before it without a view are just hidden. An
        // empty list does nothing.
        int Index = UIPanelList.Count;
        if (Index > 0)
        {
            List<UIPanel> MainPanel = UIPanelList[Index - 1];
            foreach (UIPanel SubPanel in MainPanel)
            {
                BaseUIView mBaseView = SubPanel.gameObject.GetComponent<BaseUIView>();
                if (mBaseView != null)
                {
                    mBaseView.CloseView();
                    return;
                }
                else
                {
                    SubPanel.gameObject.SetActive(false);
                }
            }
        }
    }

    /// 获取当前栈顶界面
    public string GetCurTopModelName()
    {
        // Sorts a copy, so the stacking order in UIPanelList is left unchanged.
        List<List<UIPanel>> UIPanelList= new List<List<UIPanel>>();
        UIPanelList.AddRange(this.UIPanelList);
        UIPanelList.Sort(SortViewDepth);
        string ModelName = null;
        foreach (List<UIPanel> MainPanel in UIPanelList)
        {
            // Groups are tried from the highest main-panel depth down. Only a shown view with
            // IsNeedTopCheck counts. If none qualifies, the result is null.
            if (MainPanel != null && MainPanel.Count > 0 && MainPanel[0] != null)
            {
                BaseUIView mBaseView = MainPanel[0].gameObject.GetComponent<BaseUIView>();
                if (mBaseView == null)
                {
                    continue;
                }
                else
                {
                    if (!mBaseView.IsNeedTopCheck || !mBaseView.IsShow)
                    {
                        continue;
                    }
                }
                ModelName = mBaseView.GetModelName();
                break;
            }
        }
        return ModelName;
    }

    /// 检查该视图是不是栈顶界面
    public bool CheckTopView(string ViewName)
    {
        // Same depth-sorted walk as GetCurTopModelName, but it compares the main panel's
        // GameObject name, not the model name.
        List<List<UIPanel>> UIPanelList = new List<List<UIPanel>>();
        UIPanelList.AddRange(this.UIPanelList);
        UIPanelList.Sort(SortViewDepth);
        foreach (List<UIPanel> MainPanel in UIPanelList)
        {
            if (MainPanel != null && MainPanel.Count > 0 && MainPanel[0] != null)
            {
                BaseUIView mBaseView = MainPanel[0].gameObject.GetComponent<BaseUIView>();
                if (mBaseView == null)
                {
                    continue;
                }
                else
                {
                    if (!mBaseView.IsNeedTopCheck)
                    {
                        continue;
                    }
                    // Hidden views are skipped. The first shown candidate decides the result, so a
                    // deeper shown view makes ViewName false.
                    if (mBaseView.IsShow)
                    {
                        if (ViewName == MainPanel[0].gameObject.name)
                        {
                            return true;
                        }
                        return false;
                    }
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Sorts groups by main-panel depth, highest first; empty groups or null main panels go last.
    /// For example, depths 3 and 7 sort the 7 group first. List.Sort is unstable, so equal depths
    /// keep no set order.
    /// </summary>
    private int SortViewDepth(List<UIPanel> P1, List<UIPanel> P2)
    {
        UIPanel First1 = P1.Count > 0 ? P1[0] : null;
        UIPanel First2 = P2.Count > 0 ? P2[0] : null;
        if (First1 == null && First2 != null)
        {
            return 1;
        }
        if (First1 != null && First2 == null)
        {
            return -1;
        }
        if (First1 != null && First2 != null)
        {
            if (First1.depth > First2.depth)
            {
                return -1;
            }
            else if (First1.depth < First2.depth)
            {
                return 1;
            }
        }
        return 0;
    }

    /// 返回主场景界面
    public void ReturnMainView()
    {
        // Hides every active main panel, including mainMenuNew, which is then shown again by the
        // SHOW_VIEW at the end.
        foreach (List<UIPanel> MainPanel in UIPanelList)
        {
            if (MainPanel[0] != null && MainPanel[0].gameObject.activeSelf)
            {
                MainPanel[0].gameObject.SetActive(false);
                BaseUIView mBaseView = MainPanel[0].gameObject.GetComponent<BaseUIView>();
               
                if (mBaseView != null && mBaseView.GetModelName() != "mainMenuNew")
                {
                    // Only views tagged with the main scene name get Lua OnHide, lose their grey
                    // panel to the UI cache, and are marked not shown. Other hidden views keep
                    // IsShow unchanged.
                    if (MainPanel[0].gameObject.CompareTag(SceneManager.Instance.MainSceneName))
                    {
                        if (mBaseView.PanelManager != null && mBaseView.PanelManager.mBaseLua != null)
                        {
                            mBaseView.PanelManager.mBaseLua.OnHide();
                            if (mBaseView.PanelManager.GreyPanel != null)
                            {
                                CacheManager.Instance.SaveCache(CacheType.CACHE_UI, mBaseView.PanelManager.GreyPanel);
                                mBaseView.PanelManager.GreyPanel = null;
                            }   
                        }
                        mBaseView.IsShow = false;//不显示此界面
                    }
                }
            }
        }
        this.SendNotification("mainMenuNew", UIManager.SHOW_VIEW, null);
    }

    /// 获取当前界面截图
    public GameObject GetCurScreenShot()
    {
        // The screenshot object is loaded once and reused. Each call takes a new capture and
        // returns the same GameObject.
        if (UITweenObject == null)
        {
            UITweenObject = GameTools.LoadUI("ScreenShot", false);
        }

        UITweenObject.SetActive(true);
        UIShaderScreenshot = null;
        UIShaderScreenshot = GameTools.CreateAreaScreenshot(null);
        UITexture UITexture = UITweenObject.GetComponentInChildren<UITexture>();
        UITexture.mainTexture = UIShaderScreenshot;
        // Texture size is the capture size times GameScaleFactor, rounded up. For example, 1281 at
        // 0.5 gives 641.
        UITexture.width = Mathf.CeilToInt(UIShaderScreenshot.width * GlobalConfig.GameScaleFactor);
        UITexture.height = Mathf.CeilToInt(UIShaderScreenshot.height * GlobalConfig.GameScaleFactor);
        return UITweenObject;
    }

    /// 获取灰度层
    public GameObject GetGreyPanel()
    {
        // Loads a new instance on each call and does not keep it in a field, so the caller owns
        // it. ReturnMainView, for example, hands its panel's grey layer to CacheManager.
        GameObject GreyPanel = GameTools.LoadUI("Backdrop_Grey", false);
        GreyPanel.transform.parent = CPanelManager.Instance.UIRoot.transform;

        GreyPanel.transform.localScale = new Vector3(1f, 1f, 1f);
        GreyPanel.transform.localPosition = new Vector3(0,0,0);
        GreyPanel.SetActive(true);
        return GreyPanel;
    }

    public void Clear()
    {
        // Setting false does not replay the queue. IsInit stays true, and RegisterList and
        // ObserverMap are kept, so the mediators stay registered for a later InitMainGame.
        IsLuaInt = false;
        ActivityHandler.IsMainInit = false;
        // Emptying the set means each module's next SHOW_VIEW loads its panel through ShowPanel
        // again.
        UnUIModulesRegisters.Clear();
        SaveInfoList.Clear();
        UIPanelList.Clear();
        // Mediators are disposed but stay in MediatorDic.
        foreach (BaseMediator mBaseMediator in MediatorDic.Values)
        {
            mBaseMediator.Dispose();
        }
    }

    public void InitGameData()
    {
        // Queued messages are discarded before the mediators reset their data, so none is replayed
        // against the fresh data.
        SaveInfoList.Clear();
        foreach (BaseMediator mBaseMediator in MediatorDic.Values)
        {
            mBaseMediator.IniData();
        }
        AlertView.GetInstance().CloseAllTips();
    }
}
