/*
 * Boots the game and stays alive across scene loads as the one persistent controller. The first
 * instance keeps itself, fades in, then chains channel config, system config and SDK setup before
 * adding an UpgradeComponent whose finish hands over to InitGame. Until InitGame runs the
 * component is disabled, so Update, which drives networking, heartbeat, per-second notices, timers
 * and the Android back key, starts only after login setup. A coroutine started in Start runs
 * queued tasks one at a time with frame gaps between steps. Disconnects, reconnects and native SDK
 * callbacks all branch on the shared State and on SDKManager's init and login flags.
 */
using Frankfort.Threading;
using LuaInterface;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 游戏启动主类
/// </summary>
public class GameApp : MonoBehaviour
{
    public static bool IsUnlockSkill = false;	// 是否要解锁技能

    //是否为调试模式
    public static bool IsDebugModel = false;
    /// <summary>
    /// Set to Login by InitGame; ReConnect, AtertNetTips and the SDK init callbacks choose their
    /// path from it.
    /// </summary>
    private GameState m_State;  // 游戏的总状态

    /// <summary>
    /// Added at the end of StartUpgrade; its finish calls InitGame, and LoadExcelData destroys it
    /// once config parsing ends.
    /// </summary>
    private UpgradeComponent m_UpgradeComponet;
    /// <summary>
    /// Null until InitGame, which also attaches the connect and disconnect handlers; Update reads
    /// it every frame.
    /// </summary>
    private LNetManager m_NetManager;   // 网络管理器
    //服务端主动断开
    private bool m_IsServerForceDisConnected = false;

    // 特表加载表数据的标记
    public static bool IsLoadExcelData = false;

    /// <summary>
    /// Stays true only in the Windows or macOS editor; Awake clears it on every other platform
    /// during the first run.
    /// </summary>
    public static bool IsResourceLoad = true;	// 是否从资源文件中加载资源

    /// <summary>
    /// Assigned only in the first Awake, so it keeps pointing at the first object after later scene
    /// loads create extra GameApp objects.
    /// </summary>
    public static GameApp Instance;                 // GameApp对象
    public static bool IsCheckUpgrade = true;       // 是否检查文件更新
    /// <summary>
    /// Static, so it survives the scene reloads that create new GameApp objects. InitGame clears it
    /// at its end; after that Awake skips setup, Start destroys the new object, and
    /// ConnectLoginServer may call the SDK login directly.
    /// </summary>
    private static bool m_IsFirstRun = true;

    // 是否已收到全部进入游戏的协议
    private bool m_IsAllEnterGameProtocolReceived = false;

    /// <summary>
    /// 是否被服务端强制踢下线
    /// </summary>
    public bool IsServerForceDisConnected
    {
        // OnDisConnected reads this to skip the network-error alert when the server closed the
        // link itself.
        get
        {
            return m_IsServerForceDisConnected;
        }
        set
        {
            m_IsServerForceDisConnected = value;
        }
    }

    /// <summary>
    /// 是否已收到全部进入游戏的协议
    /// </summary>
    public bool IsAllEnterGameProtocolReceived
    {
        // AtertNetTips resets this to false on every disconnect alert.
        get
        {
            return m_IsAllEnterGameProtocolReceived;
        }
        set
        {
            m_IsAllEnterGameProtocolReceived = value;
        }
    }

    /// <summary>
    /// 游戏的总状态
    /// </summary>
    public GameState State
    {
        get
        {
            return m_State;
        }
        set
        {
            m_State = value;
        }
    }

    // 淡入淡出黑幕
    public FadeEffect m_FadeMask;
    public int UIGuideGroupId = 0;  // 引导浮动UI页面
    /// <summary>
    /// Only the first run registers the singleton, keeps the object across scenes and applies the
    /// device settings; later objects leave Instance alone and remove themselves in Start.
    /// </summary>
    private void Awake()
    {
        if (m_IsFirstRun)
        {
            Instance = this;
            DontDestroyOnLoad(gameObject);

            // AutoRotation with both portrait directions turned off keeps the screen in either
            // landscape direction.
            Screen.orientation = ScreenOrientation.AutoRotation;	// 横屏游戏
            Screen.autorotateToLandscapeLeft = true;
            Screen.autorotateToLandscapeRight = true;
            Screen.autorotateToPortrait = false;
            Screen.autorotateToPortraitUpsideDown = false;
            Screen.sleepTimeout = SleepTimeout.NeverSleep;	// 不允许休眠
            Application.runInBackground = true;		// 程序在后台允许运行

           // 在非编辑器的情况下不从资源文件中加载
            if (Application.platform != RuntimePlatform.WindowsEditor
             && Application.platform != RuntimePlatform.OSXEditor)
            {
                IsResourceLoad = false;
            }
        }
    }

    private float PreHeartTime = 0;     // 心跳时间间隔
    private float PreRemainTime = 0;    //剩余的时间
    private float PreClientSendTime = 0;    //记录上次发送时间
    private float EachRemainTime = 0;       // 每次执行后的剩余时间
    public TimerMgr GameTimeManager;            // 游戏计时器管理器

    /// <summary>
    /// 初始化入口
    /// </summary>
    private void Start()
    {
        // First run: fade the mask out and then start the config and upgrade chain in
        // StartUpgrade.
        if (m_IsFirstRun)
        {
            // 渐出黑幕
            m_FadeMask.Start(new Color(0, 0, 0, 0), 1, StartUpgrade);
            // Update uses the network manager that only InitGame creates, so it stays off until
            // InitGame re-enables it; disabling does not stop coroutines, so AsyncThreadUpdate
            // started next still runs.
            enabled = false;
            StartCoroutine(AsyncThreadUpdate());
        }
        else
        {
            // A later object from a reloaded scene removes itself; Unity applies Destroy at the
            // end of the frame, so the fade below still starts and then leads to ShowLoginUI.
            Destroy(gameObject);
            UpgradeTips.Instance.Hide();

            // 渐出黑幕
            m_FadeMask.Start(new Color(0, 0, 0, 0), 1, ShowLoginUI);
        }
    }

    ///<summary>
    /// 显示登录界面
    /// </summary>
    private void ShowLoginUI()
    {
        // Reached after InitGame on the first run and after the fade on later scene loads; the
        // login view is shown before the connection attempt.
        UpgradeTips.Instance.startLogin();
        UIManager.GetInstance().SendNotification("denglu", "SHOW_VIEW", null, 0);
        //连接登录服务器
        ConnectLoginServer();
    }

    //连接登录服务器
    public void ConnectLoginServer()
    {
        // With an SDK, connecting waits for SDK login: when logged in, stored login info is
        // cleared and the login server is dialled; when not logged in, Login is called only after
        // the first run, because on the first run U3D_SDKInitResult or Android_InitCallback start
        // the login once init succeeds. Without an SDK it connects straight away.
        if (SDKManager.GetInstance().IsSDK)
        {
            if (SDKManager.GetInstance().IsInit)
            {
                if (SDKManager.GetInstance().IsLogin)
                {
                    UIManager.GetInstance().SendNotification("CLEAR_LOGIN_INFO", null);
                    UIManager.GetInstance().ConnectToServer(SystemConfig.LOGIN_SERVER_IP, SystemConfig.LOGIN_SERVER_PORT, 0);
                }
                else
                {
                    //如果是ios盗版第一次运行时 有时候sdk未收到初始成功的消息
                    if(m_IsFirstRun == false)
                    {
                        SDKManager.GetInstance().Login();
                    }
                }
            }
            else
            {
                Debug.LogWarning("SDK没有初始化");
            }
        }
        else
        {
            UIManager.GetInstance().ConnectToServer(SystemConfig.LOGIN_SERVER_IP, SystemConfig.LOGIN_SERVER_PORT, 0);
        }
    }

    /// <summary>
    /// 开始游戏主更新
    /// </summary>
    private void StartUpgrade()
    {
        // 0、初始化资源路径
        ResPathManager.Init();
        //1. 加载渠道配置
        ChannelConfig.Load();
        // The next step is set as the loaded callback, so system config, channel settings, frame
        // rate, URL setup, SDK init and the upgrade component all wait for the channel config.
        ChannelConfig.onLoaded=() =>
        {
            SDKManager.GetInstance().GetDeviceInfo();

            // 2. 加载系统配置
            SystemConfig.Load();
            // The steps below use values SystemConfig provides, such as the debug log flag and the
            // target frame rate.
            SystemConfig.onLoaded=() =>
            {
                // 3. 根据渠道进行设置
                SettingWithChannelID();

                // 4. 设置调试模式
                Debuger.EnableLog = SystemConfig.PRINT_DEBUG_LOG;

                // 5. 设置游戏帧数
                Application.targetFrameRate = SystemConfig.TARGET_FRAME_RATE;

                // 6. 初始化所有资源路径（资源路径中含有平台路径）
                ResPathManager.InitUpgradeInfoURL();

                // 7、初始化SDK管理器，启动SDK相关信息
                SDKManager.GetInstance().InitSDK((ChannelID)ChannelConfig.CHANNEL_ID, "GameComponents");

                // 8. 添加Upgrade组件
                m_UpgradeComponet = gameObject.AddComponent<UpgradeComponent>();
                // InitGame runs when the upgrade finishes and is the only place the component is
                // enabled again.
                m_UpgradeComponet.onFinish = InitGame;
            };

        };
    }

    //控制屏蔽特定渠道功能
    private void SettingWithChannelID()
    {
        // Reset first so that only the Internal channel ends in debug mode; every other channel id
        // leaves it false.
        IsDebugModel = false;
        switch ((ChannelID)ChannelConfig.CHANNEL_ID)
        {
            case ChannelID.Internal:
                IsDebugModel = true;
                break;
        }
    }

    /// <summary>
    /// 初始化游戏内部系统
    /// </summary>
    private void InitGame()
    {
        // 最终确定游戏的运行状态
        State = GameState.Login;

        // Handlers are attached before ShowLoginUI at the end of this method makes the first
        // connection attempt.
        m_NetManager = LNetManager.GetInstance();
        m_NetManager.OnConnected = OnConnected;
        m_NetManager.OnDisConnected = OnDisConnected;

        SceneManager.Instance.Init(transform);      // 场景管理器先初始化
        UIManager.GetInstance().InitLoad();                 // 初始化UI管理器

        CacheManager.Instance.Init(transform);              // Cache管理器

        // 游戏计时器
        GameTimeManager = new TimerMgr();

        ShowLoginUI();

        // Clearing the flag and enabling the component come last, so Update starts only once every
        // manager above exists.
        m_IsFirstRun = false;
        enabled = true;
    }

    /// <summary>
    /// 游戏的总体更新操作
    /// </summary>
    private void Update()
    {
        // 网络更新
        m_NetManager.Update(Time.deltaTime);

        //定时向服务端发送心跳包
        SendHeartToServer();
        
        //触摸事件管理
        ScreenEventManager.Update();

        //发出每秒数据更新消息
        CheckSecondSend();

        // 全局的UI发送更新消息
        UIManager.GetInstance().SendNotification("FRAME_TIME_NOTIFY", null);

        //游戏计时器更新
        if (GameTimeManager != null)
        {
            GameTimeManager.UpdateX(Time.deltaTime);
        }

        BagData.BroadcastBagInfo();

        SDKUpdate();
    }

    private void LateUpdate()
    {
    }

    void OnApplicationPause(bool pauseStatus)
    {
        
    }

    void OnApplicationFocus(bool focusStatus)
    {
        
    }
    /// <summary>
    /// 检测特定每秒钟的数据向服务端发送
    /// </summary>
    private void CheckSecondSend()
    {
        // Zero marks the first call: it records the time and sends one notice straight away.
        if ( PreClientSendTime == 0 )
        {
            PreClientSendTime = Time.time;
            UIManager.GetInstance().SendNotification("SECOND_TIME_NOTIFY", null);
            return;
        }

        // Sends one notice per whole second elapsed and restarts from now, so fractions are
        // dropped: after a 2.7 second gap two notices go out and the 0.7 seconds are not carried
        // over.
        if ( Time.time - PreClientSendTime >= 1 )
        {
            int interval = (int)(Time.time - PreClientSendTime);
            PreClientSendTime = Time.time;
            for( int i = 0; i < interval; i++ )
            {
                UIManager.GetInstance().SendNotification("SECOND_TIME_NOTIFY", null);
            }
        }
    }

    void SendHeartToServer()
    {
        // No interval is checked here; while connected, the Lua function gobal_sendHeartToServer
        // is looked up and called on every frame, and nothing happens if Lua does not define it.
        if (!LNetManager.GetInstance().Connected)
        {
            return;
        }

        LuaFunction func = LuaScriptMgr.Instance.GetFunction("gobal_sendHeartToServer");
        if (func != null)
        {
            func.Call();
        }
    }

    /// <summary>
    /// 游戏退出事件
    /// </summary>
    private void OnApplicationQuit()
    {
        // Sends a guide exit record with the player's name, then closes the network connection.
        UIManager.GetInstance().SendNewHandOperationData("guide:ExitGame:" + Leader.Instance.PlayerName);
        //关闭
        LNetManager.GetInstance().Close();
    }

    /// <summary>
    /// 异步执行线程、对象等
    /// </summary>
    public class AsyncStruct
    {
        /// <summary>
        /// Invoked by AsyncThreadUpdate; the finish callback below may be null and is then skipped.
        /// </summary>
        public GameApp.AsyncFinishCallBack AsyncHandle;         // 异步对象
        public GameApp.AsyncFinishCallBack AsyncFinishCallBack; // 异步完成的回调
        public bool IsExcuteFinish = false;
        /// <summary>
        /// Seconds AsyncThreadUpdate waits after removing the task and before running it.
        /// </summary>
        public float DelayTime = 0; 
    }

    // 执行异步任务的列表
    private List<GameApp.AsyncStruct> AsyncHandleList = new List<GameApp.AsyncStruct>();
    private float IntervalTime = 30;                // 一次异步操作最大时间间隔

    /// <summary>
    /// 异步加载机制、较少帧数的损失
    /// </summary>
    IEnumerator AsyncThreadUpdate()
    {
        // Processes the queue first in, first out, one task per pass: end of frame, remove, wait
        // DelayTime, run, end of frame, finish callback, end of frame. A task with zero delay
        // therefore spans about three frames before the next one begins.
        while (true)
        {
            // With an empty queue it yields a single frame and checks again.
            if (AsyncHandleList.Count <= 0)
            {
                yield return 0;
                continue;
            }

            yield return new WaitForEndOfFrame();

            // 取出第一个异步任务
            GameApp.AsyncStruct CurAsyncObject = AsyncHandleList[0];
            AsyncHandleList.RemoveAt(0);

            yield return new WaitForSeconds(CurAsyncObject.DelayTime);

            // 执行此任务
            CurAsyncObject.AsyncHandle();

            yield return new WaitForEndOfFrame();

            // 回调函数
            if (CurAsyncObject.AsyncFinishCallBack != null)
            {
                CurAsyncObject.AsyncFinishCallBack();
            }

            CurAsyncObject = null;

            yield return new WaitForEndOfFrame();
        }
    }

    /// <summary>
    /// 异步实例化物体
    /// </summary>
    /// <param name="obj">物体</param>
    /// <param name="ModelName">指定的模块名</param>
    /// <param name="InfoName">指定域的信息</param>
    /// <param name="Data">信息数据</param>
    public void AsyncInstanceGameObject(UnityEngine.Object obj, string ModelName = null, string InfoName = null, object Data = null)
    {
        // Each call starts its own coroutine, so several instantiations can be in progress at
        // once, unlike the one-at-a-time queue of AddAsyncCallBack.
        StartCoroutine(InstanceGameObject(obj, ModelName, InfoName, Data));
    }

    /// <summary>
    /// 实例化物体异步
    /// </summary>
    /// <param name="obj">物体</param>
    /// <param name="ModelName">指定的模块名</param>
    /// <param name="InfoName">指定域的信息</param>
    /// <param name="Data">信息数据</param>
    /// <returns>回调函数</returns>
    private IEnumerator InstanceGameObject(UnityEngine.Object obj, string ModelName = null, string InfoName = null, object Data = null)
    {
        // Waits for the end of the frame before creating the object.
        yield return new WaitForEndOfFrame();

        // 异步操作，实例化物体
        GameObject instanceObj = Instantiate(obj) as GameObject;
        // The panel is parented under the object named UIRoot; with ModelName given it becomes the
        // panel's Lua file name before Init, and with InfoName as well a notification carries Data
        // to that module after Init.
        GameObject ActiveParent = GameObject.Find("UIRoot");
        CPanel panel = CPanel.createPanel(instanceObj, ActiveParent,(int)LAYER_TYPE.NONE);
        if (panel != null)
        {
            panel.name = obj.name;
            CPanelManager.Instance.AddPanel(panel);
            // 添加到UI管理器中
            if (ModelName != null)
            {
                panel.mBaseLua.fileName = ModelName;
            }
            panel.Init();

            //回调函数
            if (ModelName != null && InfoName != null)
            {
                UIManager.GetInstance().SendNotification(ModelName, InfoName, Data);
            }
        }

        yield return new WaitForEndOfFrame();
    }

    /// <summary>
    /// 异步任务及其完成回调
    /// </summary>
    public delegate void AsyncFinishCallBack();

    /// <summary>
    /// 添加异步回调
    /// </summary>
    /// <param name="AsyncFun">异步任务，LuaFunction或AsyncFinishCallBack</param>
    /// <param name="FinishCallBack">完成回调，LuaFunction或AsyncFinishCallBack</param>
    /// <param name="DelayTime">延迟执行时间</param>
    public void AddAsyncCallBack(object AsyncFun, object FinishCallBack, float DelayTime = 0)
    {
        // 异步

        GameApp.AsyncStruct asyncStruct = new GameApp.AsyncStruct();
        // A LuaFunction is wrapped in a delegate that calls it; any other object is cast with as,
        // so a value of neither type becomes null. The finish callback follows the same rule.
        if (AsyncFun is LuaFunction)
        {
            asyncStruct.AsyncHandle = delegate ()
            {
                (AsyncFun as LuaFunction).Call();
            };

        }
        else
        {
            asyncStruct.AsyncHandle = AsyncFun as GameApp.AsyncFinishCallBack;
        }
        if (FinishCallBack is LuaFunction)
        {
            asyncStruct.AsyncFinishCallBack = delegate ()
            {
                (FinishCallBack as LuaFunction).Call();
            };
        }
        else
        {
            asyncStruct.AsyncFinishCallBack = FinishCallBack as GameApp.AsyncFinishCallBack;
        }

        asyncStruct.DelayTime = DelayTime;
        // Tasks run in the order they are added.
        AsyncHandleList.Add(asyncStruct);
    }
    
    //断线重连
    public void ReConnect()
    {
        // The queued work closes the socket, clears stored login info, logs out of the SDK when it
        // is in use and logged in, and returns to the login scene unless the state is already
        // Login.
        GameApp.AsyncFinishCallBack AsyncCallBack = delegate()
        {
            //必须先回调
            //清理当前服务器的路由信息
            LNetManager.GetInstance().Close();
            UIManager.GetInstance().SendNotification("CLEAR_LOGIN_INFO", null);

            // 退出当前登录的SDK账户，这样游戏服务器发送的角色列表
            if (SDKManager.GetInstance().IsSDK && SDKManager.GetInstance().IsInit && SDKManager.GetInstance().IsLogin)
            {
                SDKManager.GetInstance().Logout();
            }

            // 返回到登录界面，等待SDK登录信息
            if(GameApp.Instance.State != GameState.Login)
            {
                UIManager.GetInstance().SendNotification("RELOGIN", null);
                SceneManager.Instance.gotoScene("denglu");
            }
        };
        // UIManager中附加了网络消息回调，此处需设置等待面板的关闭
        GameApp.AsyncFinishCallBack AsyncFinishCallBack = delegate ()
        {
            UIManager.GetInstance().SendNotification("waiting", "CLOSE_VIEW", null, 0);
        };

        // In battle the battle is destroyed first and the task is queued from its destroy
        // callback; if the state is Battle but BattleApp.Instance is null, nothing is queued.
        if (Instance.State == GameState.Battle)
        {
            BattleApp.DestroyCallBack DestroyCallBack = delegate ()
            {
                Instance.AddAsyncCallBack(AsyncCallBack, AsyncFinishCallBack);
            };
            if (BattleApp.Instance != null)
            {
                BattleApp.Instance.Destroy(DestroyCallBack);
            }
        }
        else
        {
            Instance.AddAsyncCallBack(AsyncCallBack, AsyncFinishCallBack);
        }
    }



    /// <summary>
    /// Returns false when the card's fight value is below the leader's limit. At or above it, each
    /// UnitPropType base value is recomputed for the card at the leader's level with star level 1
    /// and skill level 0, each attached value is set to 0, and true is returned.
    /// </summary>
    public bool CheckCheat(RoleCardInfo Card)
    {
        // 校验是否符合基本的客户端显示
        if (Card._FightValue >= Leader.Instance.MaxFightLimit)
        {
            UnitPropType[] array = System.Enum.GetValues(typeof(UnitPropType)) as UnitPropType[];
            int level = Leader.Instance.Level;
            int starLevel = 1; 
            int skillLevel = 0;
            Card.BasePropertyDic = null;
            Card.AttachPropertyDic = null;
            foreach (UnitPropType type in array)
            {
                Card.BasePropertyDic[type] = PropertyCalculateUtils.CalculateRoleBaseProperty(Card.CardId, level, starLevel, skillLevel, type);
                Card.AttachPropertyDic[type] = 0;
            }
            return true;
        }
        return false;
    }

    private void OnDisConnected()
    {
        if (IsServerForceDisConnected)
        {
            return;
        }

        // Every disconnect not started by the server shows the alert with a fixed maintenance
        // message.
        AtertNetTips("Server in Maintenance");
    }

    public void AtertNetTips(string Tips)
    {
        // Tells the UI about the disconnect, closes the waiting view and clears the enter-game
        // flag before the alert appears.
        UIManager.GetInstance().SendNotification("DISCONNECT", null);
        UIManager.GetInstance().SendNotification("waiting", "CLOSE_VIEW", null, 0);
        IsAllEnterGameProtocolReceived = false;
        Debug.LogWarning("失去连接！");

        // Only the Battle state needs extra work: the running battle is paused while the alert is
        // up.
        switch (Instance.State)
        {
            case GameState.Battle:
                if (BattleApp.Instance != null)
                {
                    BattleApp.Instance.Pause();
                }
                break;
        }


        // The alert's single button starts ReConnect.
        UIEventListener.VoidDelegate ButtonEventHandle = delegate(GameObject go)
        {
            ReConnect();
        };

        AlertInfo tipsInfo = new AlertInfo();
        tipsInfo.Title = "Network Error";
        tipsInfo.Content = Tips;
        tipsInfo.ButtonCount = 1;
        AlertView.GetInstance().Alert("tips_erciqueren", tipsInfo, "CLOSE_CLICK_BUTTON", null, ButtonEventHandle, null, true);
    }

    // 当连接时触发该事件
    private void OnConnected()
    {
        // 如果是发送到登录服务器上，发送登录协议
        if (UIManager.GetInstance().CurServerType == 0)
        {
            // On the login server with an SDK, a login packet goes out only when the SDK is both
            // initialised and logged in; it carries the SDK login info and the channel id as text,
            // each followed by an empty string. Without an SDK the login view is told the
            // connection succeeded.
            if (SDKManager.GetInstance().IsSDK)
            {
                if (SDKManager.GetInstance().IsInit && SDKManager.GetInstance().IsLogin)
                {
                    Packet LoginPacket = new Packet();
                    LoginPacket.BeginPacket(int.Parse("0"));
                    LoginPacket.writeString(SDKManager.GetInstance().LoginInfo);
                    LoginPacket.writeString(string.Empty);
                    LoginPacket.writeString(((int)SDKManager.GetInstance().ChannelId).ToString());
                    LoginPacket.writeString(string.Empty);
                    LoginPacket.EndPacket();
                    LNetManager.GetInstance().Send(LoginPacket);
                }
            }
            else
            {
                UIManager.GetInstance().SendNotification("denglu", "CONNECT_LOGIN_SERVER_SUCCESS", null, 0);
            }
        }
        else
        {
            // Any nonzero server type is reported to the login view as a game server connection.
            UIManager.GetInstance().SendNotification("denglu", "CONNECT_GAME_SERVER_SUCCESS", null, 0);
        }
    }

    // === ExcelData 加载的方式 ===
    public void LoadExcelData()
    {
        // The static flag makes the load run at most once per process, even across GameApp
        // objects.
        if (IsLoadExcelData)
        {
            return;
        }
        IsLoadExcelData = true;

        // 把数据加载完成的回调
        GameDataLoader.OnAssetBundleComplete onAssetBundleComplete = delegate (AssetBundle bundle)
        {
            // 解析EXCEL 文件格式
            ExcelParseWorker[] works = new ExcelParseWorker[1]; 
            // A single worker parses the data read from the bundle on the thread pool scheduler.
            works[0] = new ExcelParseWorker(GameDataLoader.LoadFromAssetbundle(bundle));
            
            ThreadPoolScheduler scheduler = Loom.CreateThreadPoolScheduler();
            // When the workers finish, config files are loaded, the upgrade tips hidden and the
            // upgrade component destroyed.
            scheduler.StartASyncThreads(works, delegate (IThreadWorkerObject[] objs)
            {
                // 解析完成后加载配置数据
                ConfigFiles.Load();
                UpgradeTips.Instance.Hide();
                m_UpgradeComponet.Destroy();
            });
        };
        GameDataLoader.StartLoad(onAssetBundleComplete);
    }

    // === 安卓、IOS回调事件 ===
    public void SDKUpdate()
    {
        // 检查用户点击了物理返回按钮
        if (Application.platform == RuntimePlatform.Android && Input.GetKeyDown(KeyCode.Escape))
        {
            // The Android back key asks the SDK to handle leaving the game.
            SDKManager.GetInstance().ExitGame();
        }
    }

    //ios 以下是对代码中回调iOSSDKReceiver的注册
    public void U3D_SDKInitResult()
    {
        // After init, login starts only if the game is in the Login state.
        SDKManager.GetInstance().iOS_InitCallback();
        
        //SDK初始化完成，如果是登录界面的话进入登录
        if (Instance.State == GameState.Login)
        {
            SDKManager.GetInstance().Login();
        }
    }

    public void U3D_loginFinished(string msg)
    {
        SDKManager.GetInstance().iOS_LoginCallback(msg);
    }

    public void U3D_didLogout()
    {
        // Acts only while the SDK still reports a login; a logout the game did not start sends the
        // player back to the login view.
        if (SDKManager.GetInstance().IsLogin)
        {
            SDKManager.GetInstance().iOS_LogoutCallback();
            if (!SDKManager.GetInstance().IsGameLogout)
            {
                //进入登录界面
                UIManager.GetInstance().ReLogin();
            }
        }
    }

    public void U3D_exchangeFinished(string msg)
    {
        SDKManager.GetInstance().iOS_PayCallback(msg);
    }

    public void GetDeviceInfoCallback(string msg)
    {
        SDKManager.GetInstance().GetDeviceInfoCallback(msg);
    }

    public void Android_InitCallback(string msg)
    {
        // Same flow as U3D_SDKInitResult: login starts only in the Login state.
        SDKManager.GetInstance().Android_InitCallback(msg);

        //SDK初始化完成，如果是登录界面的话进入登录
        if (Instance.State == GameState.Login)
        {
            SDKManager.GetInstance().Login();
        }        
    }

    public void Android_LoginCallback(string msg)
    {
        SDKManager.GetInstance().Android_LoginCallback(msg);
    }

    public void Android_LogoutCallback(string msg)
    {
        // Same rule as U3D_didLogout: only while logged in, and ReLogin only for a logout the game
        // did not start.
        if (SDKManager.GetInstance().IsLogin)
        {
            SDKManager.GetInstance().Android_LogoutCallback(msg);
            if (!SDKManager.GetInstance().IsGameLogout)
            {
                //进入登录界面
                UIManager.GetInstance().ReLogin();
            }
        }        
    }

    public void Android_PayCallback(string msg)
    {
        SDKManager.GetInstance().Android_PayCallback(msg);
    }

    // 易接SDK的初始化完成
    public void YiJieSDK_InitCallback(string msg)
    {
        // These SDK callbacks pass the message string to SDKManager unchanged.
        SDKManager.GetInstance().YiJieSDK_InitCallback(msg);
    }

    public void YiJieSDK_ChannelIdCallback(string msg)
    {
        SDKManager.GetInstance().YiJieSDK_ChannelIdCallback(msg);
    }

    public void YiJieSDK_LoginCallback(string msg)
    {
        SDKManager.GetInstance().YiJieSDK_LoginCallback(msg);
    }

    public void YiJieSDK_PayCallback(string msg)
    {
        SDKManager.GetInstance().YiJieSDK_PayCallback(msg);
    }

    public void YiJieSDK_ExitCallback(string msg)
    {
        SDKManager.GetInstance().YiJieSDK_ExitCallback(msg);
    }

    public void AppstoreOrderFormVerify(string msg)
    {
        SDKManager.GetInstance().AppstoreOrderFormVerify(msg);
    }
}
