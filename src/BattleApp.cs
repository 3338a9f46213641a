/*
 * Runs one battle scene and drives the rest of the battle's managers from Unity callbacks. Start
 * creates the manager singletons and fetches the object pools, then Init sets HP bar modes,
 * countdowns and audio, and schedules StartBattle on the local TimerMgr. Update advances that
 * timer, the camera, slow motion, the combo window and the countdown, and skips all of it while
 * m_IsPause is set. Active skills run as a chain: optional Spine cut-in, a darkened screen with
 * only the caster moving, then a fade back that restores play unless the battle has ended. Win,
 * Fail and Destroy end the battle and tear everything down.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using Random = UnityEngine.Random;
using PathologicalGames;
using LuaInterface;
using S;
using GameEventEnlisting;

public class BattleApp : MonoBehaviour
{
    /// <summary>
    /// Static, so it lives outside the scene instance; HpBarSetting and BattleModelSetting compare
    /// it with BattleType constants.
    /// </summary>
    public static int BattleModel=0;// 1=pve 2=worldboss 3=pvp
    public static string BattleBackgroundTextureName;
    public float ComboTime = 5;
    public bool ShowDebug = false;
    /// <summary>
    /// Packs two ranges: x and y bound the world z coordinate, z and w bound the world x
    /// coordinate. InBattleArea, ConstraintArea and OnDrawGizmos all read it this way.
    /// </summary>
    public static Vector4 MovingLimit = new Vector4(-4.0f, -1.5f, -1.8f, 1.8f);
    public static BattleApp Instance;
    public Camera m_MainCamera;
    public Camera m_SubCamera;
    public Transform m_rootUI;
    public Transform m_Mask;
    public Camera m_UiCamera;
    public Transform m_PointsTran;
    private BaseLua m_LuaUiManager;
    private Dictionary<int, PositionPoint> m_PositionPoints;
    private TimerMgr m_TimerMgr;
    private SpawnPool m_UiPool;
    private SpawnPool m_Pool;
    private CountdownManager m_CountdownManager;
    private bool m_IsPause;
    private bool m_IsAutoBattle;
    /// <summary>
    /// Normal outside an active skill; CastActiveSkill between StartCastActiveSkill and
    /// EndCastActiveSkill, which GameOverHandler checks to undo a cast cut short by the end of the
    /// battle.
    /// </summary>
    private ActiveSkillState m_ActiveSkillStep = ActiveSkillState.Normal;
    private BattleState m_BattleState;
    private ActiveSkill m_CurActiveSkill;
    /// <summary>
    /// Filled by Win with the living left-side heroes and read by ShowWinPose and
    /// CheckWinnerPosition.
    /// </summary>
    private List<Unit> m_Winers;
    private bool m_IsSpeedScale;
    /// <summary>
    /// Slow-motion hold time, counted in scaled deltaTime in Update before the time scale starts
    /// climbing back toward 1.
    /// </summary>
    private float m_SpeedScaleDuration;
    private float m_PassSpeedScaleDuration;
    public float ComboPassTime ;
    public bool IsCombo;
    public bool IsSkipBattle = false;
    public GameObject m_TutorialController;
    private bool m_Wait2Win;
    private Material m_background;

    /// <summary>
    /// Set true by StartBattle and false by IsLastOne, so active skills can only start during
    /// combat.
    /// </summary>
    private bool m_canTriggerActiveSkill;

    private HpBarDisplayModel m_ourSideHpBarDisplayModel;
    private HpBarDisplayModel m_enemyHpBarDisplayModel;
    private BattleTestManager testManager;
    
    public HpBarDisplayModel OurSideHpBarDisplayModel
    {
        get { return m_ourSideHpBarDisplayModel; }
    }

    public HpBarDisplayModel EnemyHpBarDisplayModel
    {
        get { return m_enemyHpBarDisplayModel; }
    }

    public bool CanTriggerActiveSkill
    {
        get { return m_canTriggerActiveSkill; }
        set { m_canTriggerActiveSkill = value; }
    }
    public bool IsAutoBattle
    {
        get { return m_IsAutoBattle; }
    }
    public bool IsPause
    {
        get { return m_IsPause; }
    }
    public SpawnPool UiPool
    {
        get { return m_UiPool; }
    }
    public SpawnPool Pool
    {
        get { return m_Pool; }
    }
    public BattleState aBattleState
    {
        get { return m_BattleState; }
        set { m_BattleState = value; }
    }
    public ActiveSkillState aActiveSkillState
    {
        get { return m_ActiveSkillStep; }
    }

    //配置
    public Dictionary<int, PositionPoint> PositionPoints
    {
        get { return m_PositionPoints; }
    }
    public TimerMgr TimerMgr
    {
        get { return m_TimerMgr; }
    }

    public delegate void DestroyCallBack();
    /// <summary>
    /// A LuaFunction is wrapped in a C# lambda so DestroyExt can call either kind the same way; any
    /// other object goes through an 'as' cast, so a non-matching type leaves DestroyComplete null
    /// and no callback runs.
    /// </summary>
    public void Destroy(object CallBack)
    {
        if (CallBack is LuaFunction)
        {
            DestroyComplete = () =>
            {
                (CallBack as LuaFunction).Call();
            };
        }
        else
        {
            DestroyComplete = (CallBack as DestroyCallBack);
        }
        StartCoroutine(DestroyExt());
    }
    private DestroyCallBack DestroyComplete;
    /// <summary>
    /// Disabling the component stops Update and FixedUpdate, but the coroutine itself keeps
    /// running. The first 0.3 s wait uses the current time scale, because Time.timeScale is only
    /// reset to 1 afterwards. The caller's callback runs only after the second wait, once pools,
    /// singletons and battle resources have been released.
    /// </summary>
    public IEnumerator DestroyExt()
    {
        UIManager.GetInstance().SendNotification("waiting", "SHOW_VIEW", null, 0f);
        this.enabled = false;
        if (SpinePlayManager.Instance)
        {
            SpinePlayManager.Instance.enabled=false;
        }
        yield return new WaitForSeconds(0.3f);
        m_LuaUiManager = null;

        m_MainCamera = null;
        m_SubCamera = null;
        m_Mask = null;
        m_UiCamera = null;
        m_PointsTran = null;
        m_PositionPoints.Clear();
        m_PositionPoints = null;
        BattleCameraManager.GetInstance().Destroy();

        m_TimerMgr.Destroy();
        m_TimerMgr = null;
        BattleBuffManager.GetInstance().Destroy();
        m_CountdownManager.Destroy();
        m_CountdownManager = null;

        UnitManager.GetInstance().Destroy();
        BulletManager.GetInstance().Destroy();
        AreaBuffObjectManager.GetInstance().Destroy();
        AoeAreaDisplayManager.GetInstance().Destroy();
        AnimationDataManager.GetInstance().Destroy();
        EffectManager.GetInstance().Destroy();
        BattleStatisticalManager.GetInstance().Destroy();
        BattleConditionManager.GetInstance().Destroy();
        LEventManager.GetInstance().Destroy();
        BattleUIManager.Instance.Destory();
        m_UiPool.DespawnAll();
        m_UiPool = null;
        m_Pool.DespawnAll();
        m_Pool = null;
        m_CurActiveSkill = null;
        // Cleared here so that code checking BattleApp.Instance no longer reaches this scene once
        // teardown has begun.
        Instance = null;
        Time.timeScale = 1;
        Audio.AudioManager.Pause();
        ResManager.GetInstance().ReleaseBattleResource();

        yield return new WaitForSeconds(0.3f);
        if (DestroyComplete != null)
        {
            DestroyComplete();
        }
        DestroyComplete = null;
    }
    /// <summary>
    /// Sets Instance first, so the managers created below can reach the BattleApp. The time scale
    /// starts at 1.1, and Init runs last because it needs the timer, pools and position points set
    /// up here.
    /// </summary>
    void Start()
    {
        Instance = this;
        Time.timeScale = 1.1f;
        Texture texture=ResManager.GetInstance().ReqBattleTexture(BattleBackgroundTextureName);
        if (texture!=null)
        {
            // Only looked up when the texture loaded, so a missing texture leaves the scene's own
            // background material untouched.
            m_background = GameObject.Find("Background").GetComponent<MeshRenderer>().material;
            m_background.mainTexture = texture;
        }
        BattleBuffManager.GetInstance();
        m_PositionPoints = AssistTool.FindPositionPoints(m_PointsTran);
        BattleCameraManager.GetInstance();
        BattleCameraManager.GetInstance().Init(m_MainCamera, m_SubCamera, m_Mask);
        UnitManager.GetInstance();

      
        EffectManager.GetInstance().InitBattleEffect();
        m_TimerMgr = new TimerMgr();
        m_CountdownManager = CountdownManager.GetInstance();
        BulletManager.GetInstance();
        AreaBuffObjectManager.GetInstance();
        AnimationDataManager.GetInstance();
        AoeAreaDisplayManager.GetInstance();
        BattleStatisticalManager.GetInstance();
        m_UiPool = PoolManager.Pools["UiPool"];
        m_Pool = PoolManager.Pools["GameObjectPool"];
        m_BattleState = BattleState.WaitToStart;
        Init();
    }
    /// <summary>
    /// StartBattle runs through m_TimerMgr 4.1 s later. That timer only advances in Update while
    /// the battle is not paused, so pausing delays the start, and the UI stays hidden until then.
    /// </summary>
    public  void Init()
	{
	    HpBarSetting();
        AnimationDataManager.GetInstance().Init();
        BattleCameraManager.GetInstance().ChangeMainCameraCoverColor(new Color(0,0,0,0), 1, null);
        SpinePlayManager.Instance.PlaySpine(GameData.Instance.SpineDataDictionary[10086]);
		UnitManager.GetInstance().Init();
        BattleUIManager.Instance.Init();
        BattleModelSetting();
        if (NewMapStageModel.GetInstance().FightStageId == 1001)
        {
            TutorialManager.CreateInstance();
           m_TutorialController.SetActive(true);
        }
        if (GameApp.IsDebugModel)
        {
            testManager = new BattleTestManager(m_rootUI);
            testManager.InitSkillButton();
        }

        Audio.AudioManager.Unpause();
        int stageId = NewMapStageModel.GetInstance().FightStageId;

        // A FightStageId of 0 means no stage is selected, so the fixed "bgm_pve_1" track plays
        // instead of looking up the stage's BackSound.
        if (stageId != 0)
        {

            StageItem item = GameData.Instance.StageDictionary[stageId] as StageItem;
            GameTools.LoadAudio(item.BackSound, Sound =>
            {
                Audio.AudioManager.Instance.PlaySoundEffect(Sound, AudioEnum.SoundChannelType.CHANNEL_BACKGROUND, 0, true);
            });
        }
        else
        {
            GameTools.LoadAudio("bgm_pve_1", Sound =>
            {
                Audio.AudioManager.Instance.PlaySoundEffect(Sound, AudioEnum.SoundChannelType.CHANNEL_BACKGROUND, 0, true);
            });
        }

        BattleUIManager.Instance.SetUiVisible(false);
        TimerEvent startBattleEvent = new NormlTimerEvent();
		startBattleEvent.CallbackEvent = StartBattle;
        m_TimerMgr.AddTimer(4.1f, startBattleEvent, TimerType.Once);

	}

    public void AddBattleLog(string content, BattleLogType type)
    {
        if (testManager != null)
            testManager.AddBattleLog(content, type);
    }
    /// <summary>
    /// By default our side shows HP bars only when hurt and enemies always show them; in world boss
    /// mode enemy bars are set to Never.
    /// </summary>
    void HpBarSetting()
    {
        m_ourSideHpBarDisplayModel = HpBarDisplayModel.WhenHurt;
        m_enemyHpBarDisplayModel = HpBarDisplayModel.Resident;
        if (BattleModel==BattleType.WORLD_BOSS)
        {
           m_enemyHpBarDisplayModel=HpBarDisplayModel.Never; 
        }
    }
    /// <summary>
    /// In map-stage mode the 90-unit countdown is only set up when the pass condition's cond is not
    /// 1; every other mode always gets it. World boss mode also registers the power-bar callback on
    /// the same countdown.
    /// </summary>
    void BattleModelSetting()
    {
        if (BattleModel==BattleType.MAP_STAGE)//pve
        {
            StagePassCondition condition = NewMapStageModel.GetInstance().GetStagePassCondition();
            if (condition.cond!=1)
            {
                BattleUIManager.Instance.RefreshCountdown(90);
                CountdownManager.GetInstance().Init(90, 1);
                CountdownManager.GetInstance().RegisterCallback(UiCountdownCallback);
            }
      
            BattleConditionManager.GetInstance().AddCondition(condition);
             
        }
        else
        {
            BattleUIManager.Instance.RefreshCountdown(90);
            CountdownManager.GetInstance().Init(90, 1);
            CountdownManager.GetInstance().RegisterCallback(UiCountdownCallback);
            BattleConditionManager.GetInstance();
        }

       
        if (BattleModel==BattleType.SKY_ARENA)//pvp
        {
            
            List<Unit> lis= UnitManager.GetInstance().GetInitRightMonsters();
            int lisCount=lis.Count;
            for (int i = 0; i < lisCount; i++)
            {
                Unit unit=lis[i];
                // Sky-arena enemies get 1.2 times their GetRealProp HP_MAX as their new base
                // maximum and start at full HP; for example, 1000 becomes 1200.
                float maxhp = unit.AttributeComp.Prop.GetRealProp(UnitPropType.HP_MAX);
                maxhp *= 1.2f;
                unit.AttributeComp.Prop.SetBaseProp(UnitPropType.HP_MAX,maxhp);
                unit.AttributeComp.SetCurHp(maxhp);
            }

        }
        if (BattleModel==BattleType.WORLD_BOSS)//worldboss
        {
            CountdownManager.GetInstance().RegisterCallback(WorldBossPowerBarCallback);
        }


    }
    //Ui显示倒计时
    void UiCountdownCallback()
    {
        BattleUIManager.Instance.RefreshCountdown((int)CountdownManager.GetInstance().RemainTime);
    }
    /// <summary>
    /// Elapsed time is TotalTime minus RemainTime, cut into whole 10-unit ticks by the uint cast,
    /// and each tick adds 0.125. For example, 37 elapsed gives tick 3 and power 0.375; the bar
    /// reaches 1 at 80 elapsed, and the clamp keeps it at 1 after that.
    /// </summary>
    void WorldBossPowerBarCallback()
    {
        float UsedTime = CountdownManager.GetInstance().TotalTime - CountdownManager.GetInstance().RemainTime;
        uint tick = (uint) (UsedTime*0.1f);
        float power =(float)tick*0.125f;
        power =Mathf.Clamp01(power);
        BattleUIManager.Instance.RefreshWorldBossPowerBar(power);
    }

    void Update()
	{
        if (!m_IsPause)
        {
            if (GameApp.IsDebugModel&&testManager!=null)
            {
                testManager.Update();
            }
			m_TimerMgr.UpdateX(Time.deltaTime);
            BattleCameraManager.GetInstance().UpdateX();
			// Slow motion runs in two phases: it holds until the accumulated deltaTime passes
			// m_SpeedScaleDuration, then adds deltaTime each frame until the scale reaches 1.0. It
			// stops there, not at the 1.1 set in Start. Because deltaTime is scaled, a 0.2 hold at
			// scale 0.3 lasts about 0.67 real seconds.
			if ( m_IsSpeedScale )
			{
				if ( m_PassSpeedScaleDuration > m_SpeedScaleDuration )
				{
					Time.timeScale += 1.0f * Time.deltaTime;
					if ( Time.timeScale >= 1.0f )
					{
						m_IsSpeedScale = false;
					}
				}
				else
				{
					m_PassSpeedScaleDuration += Time.deltaTime;
				}
			}

            // IsCombo turns itself off once ComboPassTime reaches ComboTime; this method only
            // counts time up and never resets ComboPassTime.
            if (IsCombo)
            {
                ComboPassTime += Time.deltaTime;
                if (ComboPassTime>=ComboTime)
                {
                    IsCombo = false;
                }
            }
            m_CountdownManager.UpdateX();
        }
		
	}
    /// <summary>
    /// AoE area display is advanced on the physics step rather than per frame, and only while not
    /// paused.
    /// </summary>
    void FixedUpdate()
    {
        if (!m_IsPause)
        {
            AoeAreaDisplayManager.GetInstance().UpdateX();
        }
    }
    /// <summary>
    /// Every winner is checked (the loop does not stop at the first one still moving), and the win
    /// pose is shown once all of them report arriving at their goal position.
    /// </summary>
    void CheckWinnerPosition()
    {
        if (m_Wait2Win)
        {
            bool isAllArrived = true;
            int wait2Wincount=m_Winers.Count;
            for (int i = 0; i < wait2Wincount; i++)
            {
                Unit winer=m_Winers[i];
                if (!winer.SteeringComp.IsArrivedGoalPostion)
                {
                    isAllArrived = false;
                }
            }
            if (isAllArrived)
            {
                m_Wait2Win = false;
                ShowWinPose();
            }
        }
    }
    #region 开放给测试用的方法
    /// <summary>
    /// Switches only the initial left-side heroes' active skills to auto trigger; CloseAutoBattle
    /// switches the same list back to manual.
    /// </summary>
    public void OpenAutoBattle()
    {
        m_IsAutoBattle = true;
        List<Unit> units=UnitManager.GetInstance().GetInitLeftHeros();
        int count=units.Count;
        for (int i = 0; i < count; i++)
        {
            Unit unit=units[i];
            unit.SkillComp.ChangeActiveSKill2AutoTrigger();
        }
    }
    public void CloseAutoBattle()
    {
        m_IsAutoBattle = false;
        List<Unit> units=UnitManager.GetInstance().GetInitLeftHeros();
        int count=units.Count;
        for (int i = 0; i < count; i++)
        {
            Unit unit=units[i];
            unit.SkillComp.ChangeActiveSkill2ManualTrigger();
        }
    }
    #endregion
    #region 战斗状态相关
    public void StartBattle()
	{
        BattleUIManager.Instance.SetUiVisible(true);
        BattleUIManager.Instance.ShowAnimation();
        UnitManager.GetInstance().StartBattle();
		BattleCameraManager.GetInstance().StartScale();
        m_BattleState = BattleState.Combat;
        CanTriggerActiveSkill = true;
        m_CountdownManager.Start();
	}
    /// <summary>
    /// Shared by Win and Fail. If an active skill is mid-cast, the sub camera and paused state are
    /// undone here, because ChangeMainCameraCoverColorComplete does nothing once the state is Win
    /// or Fail.
    /// </summary>
    private void GameOverHandler()
    {
        UnitManager.GetInstance().ClearAllOhterUnits();
        AreaBuffObjectManager.GetInstance().ClearAllAreaBuffObject();
        UnitManager.GetInstance().AllUnitSkillDisable();
        BattleUIManager.Instance.PauseAvatarUI();
        CountdownManager.GetInstance().Pause();
        if (m_ActiveSkillStep == ActiveSkillState.CastActiveSkill)
        {
            BattleCameraManager.GetInstance().SetSub2Default();
            Instance.EndCastActiveSkill();
            BattleCameraManager.GetInstance().CloseSubCamera();
        }
    }

    /// <summary>
    /// Sorts in descending m_Index order: p1 at 5 and p2 at 3 returns -1, so 5 comes first.
    /// </summary>
    private int SortByIndex(RoadPoint p1, RoadPoint p2)
    {
        if (p1.m_Index > p2.m_Index)
        {
            return -1;
        }
        else if (p1.m_Index < p2.m_Index)
        {
            return 1;
        }
        return 0;
    }

    /// <summary>
    /// When UnitManager reports the given unit as the last one, the battle enters GameOver, stops
    /// skills and the countdown, and plays slow motion at 0.3 speed for 0.2 scaled seconds. The
    /// result screen comes from the later Win or Fail calls.
    /// </summary>
    public void IsLastOne(Unit unit)
    {
        if (UnitManager.GetInstance().IsLastUnits(unit))
        {

            m_BattleState = BattleState.GameOver;
            CanTriggerActiveSkill = false;
            UnitManager.GetInstance().ClearAllUnitBuff();
            UnitManager.GetInstance().AllUnitSkillDisable();
            m_CountdownManager.Pause();
            TimeScale(0.3f,0.2f);
        }
    }

    /// <summary>
    /// The state check makes repeated calls do nothing, so GameOverHandler and the win pose run
    /// once per battle.
    /// </summary>
    public void Win()
	{
        if (m_BattleState == BattleState.Win)
        {
            return;
        }
        Debuger.Log("胜利！！！！！！！！！");
        m_BattleState = BattleState.Win;
        GameOverHandler();
        m_Winers = UnitManager.GetInstance().GetInitLeftHerosByLifeState(UnitLifeState.Living);
        ShowWinPose();
        
    }
   /// <summary>
   /// Heroes turn to 180 degrees and play their win animation. The result screen waits 2 s on
   /// m_TimerMgr, restores the time scale to 1 (in case slow motion is still running), and then
   /// shows the victory result.
   /// </summary>
   public void ShowWinPose()
    {
        int count=m_Winers.Count;

        for (int i = 0; i < count; i++)
        {
            m_Winers[i].SteeringComp.FaceTo(180f);
            m_Winers[i].ShowWin();
        }
        NormlTimerEvent showUIWin = new NormlTimerEvent();
        showUIWin.CallbackEvent = ()=>
        {
            
            Time.timeScale = 1;
            BattleUIManager.Instance.ShowBattleResult(true);
        };
        m_TimerMgr.AddTimer(2f, showUIWin, TimerType.Once);
    }

    /// <summary>
    /// Mirrors Win: the state guard allows one run, and the failure screen appears after 2 s on
    /// m_TimerMgr with the time scale set back to 1.
    /// </summary>
    public void Fail()
	{
        if (m_BattleState == BattleState.Fail)
        {
            return;
        }
		m_BattleState = BattleState.Fail;
        GameOverHandler();
        // 延迟两秒之后，显示失败UI
        NormlTimerEvent showUIFail = new NormlTimerEvent();
        showUIFail.CallbackEvent = () =>
        {
            Time.timeScale = 1;
            BattleUIManager.Instance.ShowBattleResult(false);
        };
        m_TimerMgr.AddTimer(2f, showUIFail, TimerType.Once);
     
	}
    #endregion

    #region 主动技能Step
    /// <summary>
    /// 英雄开始施放技能
    /// </summary>
    /// <param name="unit">英雄单位</param>
    public void StartCastActiveSkill(Unit unit)
    {
        // Everything is paused first and the caster is resumed last, so only the caster keeps
        // acting during the cast. m_IsPause is left unchanged, so Update and the timer that ends
        // the cast keep running.
        m_ActiveSkillStep = ActiveSkillState.CastActiveSkill;
        m_CountdownManager.Pause();
        BulletManager.GetInstance().Pause();
        AreaBuffObjectManager.GetInstance().Pause();
        UnitManager.GetInstance().Pause();
        UnitManager.GetInstance().HideLifeBar();
        unit.Resume();
    }
    /// <summary>
    /// 英雄结束施放技能
    /// </summary>
    public void EndCastActiveSkill()
    {
        m_ActiveSkillStep = ActiveSkillState.Normal;
        m_CountdownManager.Resume();
        BulletManager.GetInstance().Resume();
        AreaBuffObjectManager.GetInstance().Resume();
        UnitManager.GetInstance().Resume();
        UnitManager.GetInstance().ShowLifeBar();
    }

    /// <summary>
    /// Left-side casters get the Spine cut-in before the darkened screen; any other side goes
    /// straight to the darkened screen.
    /// </summary>
    public void ActiveSkillGuideCompleted(ActiveSkill skill)
    {
        m_CurActiveSkill = skill;
        if (skill.Owner.AttributeComp.Prop.InitSide == UnitSideType.Left)
        {
            ShowActiveSkillSpineAnimation();
        }
        else
        {
            ShowActiveSkillBlackCurtain();
        }
    }

    /// <summary>
    /// The full Pause sets m_IsPause, so timers and the countdown freeze while the Spine cut-in
    /// plays. Skills with no Spine entry fall back to entry 1009. The OnComplete subscription moves
    /// the chain on to HideActiveSkillSpineAnimation.
    /// </summary>
    public void ShowActiveSkillSpineAnimation()
    {
        AoeAreaDisplayManager.GetInstance().Hide();
        Pause();
        BattleCameraManager.GetInstance().SetMainCameraCullingMask2Nothing();
        BattleUIManager.Instance.SetUiVisible(false);
        if (GameData.Instance.SpineDataDictionary.ContainsKey(m_CurActiveSkill.Config.id))
        {
            SpinePlayManager.Instance.PlaySpine(GameData.Instance.SpineDataDictionary[m_CurActiveSkill.Config.id]);
        }
        else
        {
            SpinePlayManager.Instance.PlaySpine(GameData.Instance.SpineDataDictionary[1009]);
        }
        SpinePlayManager.Instance.OnComplete += HideActiveSkillSpineAnimation;
    }

    /// <summary>
    /// Unsubscribes first, so later Spine completions do not re-enter this chain. Then it restores
    /// the culling layers, clears the pause and moves on to the darkened screen.
    /// </summary>
    public void HideActiveSkillSpineAnimation()
    {
        BattleCameraManager.GetInstance().SetMainCameraCullingMask(new int[] { 0, 10, 11 });
        SpinePlayManager.Instance.OnComplete -= HideActiveSkillSpineAnimation;
        Resume();
        ShowActiveSkillBlackCurtain();
    }

    /// <summary>
    /// The cover fades to 0.9 alpha black over 0.1 s while the skill is moved onto the sub camera's
    /// layer. After StaticTime seconds on m_TimerMgr the cover fades back out over 0.2 s and
    /// ChangeMainCameraCoverColorComplete runs. StaticTime must be in the skill's ExtConfigs and
    /// parseable by float.Parse.
    /// </summary>
    public void ShowActiveSkillBlackCurtain()
    {
        BattleUIManager.Instance.SetUiVisible(false);
        BattleCameraManager.GetInstance().OpenSubCamera();
        BattleCameraManager.GetInstance().ChangeMainCameraCoverColor(new Color(0, 0, 0, 0.9f), 0.1f, null);
        m_CurActiveSkill.ChangeLayer(BattleCameraManager.SubLayer);
        StartCastActiveSkill(m_CurActiveSkill.Owner);
        float staticTime = float.Parse(m_CurActiveSkill.ExtConfigs[SkillExtType.StaticTime]);
        TimerEvent timerEvent = new NormlTimerEvent();
        timerEvent.CallbackEvent = () =>
            {
                BattleCameraManager.GetInstance().ChangeMainCameraCoverColor(new Color(0, 0, 0, 0), 0.2f, ChangeMainCameraCoverColorComplete);
            };
        Instance.TimerMgr.AddTimer(staticTime, timerEvent, TimerType.Once);
    }

    /// <summary>
    /// Skipped once the battle has ended, because GameOverHandler already restores the cast in that
    /// case. The completion event carries the caster's Uid and is only sent while the owner is
    /// non-null.
    /// </summary>
    private void ChangeMainCameraCoverColorComplete()
    {
        if (m_BattleState != BattleState.GameOver && m_BattleState != BattleState.Win && m_BattleState != BattleState.Fail)
        {
            BattleCameraManager.GetInstance().SetSub2Default();
            Instance.EndCastActiveSkill();
            BattleUIManager.Instance.SetUiVisible(true);
            BattleCameraManager.GetInstance().CloseSubCamera();
            if (m_CurActiveSkill.Owner!=null)
            {
                SkillEvent skillEvent = new SkillEvent("active_skill_release_completed");
                skillEvent.TriggerUid = m_CurActiveSkill.Owner.AttributeComp.Prop.Uid;
                LEventManager.GetInstance().DispatchEvent(skillEvent);
            }
            
        }
    }
    #endregion
    public enum ActiveSkillState
    {
        Normal,
        CastActiveSkill
    }

    public enum BattleState
    {
        WaitToStart,
        Combat,
        GameOver,
        Win,
        Fail
    }
    
    /// <summary>
    /// 时间倍数变化
    /// </summary>
    public void TimeScale(float scale,float duration)
    {
        Time.timeScale = scale;
        m_IsSpeedScale = true;
        m_SpeedScaleDuration = duration;
        m_PassSpeedScaleDuration = 0f;
    }

    public void PauseOrResumeControl()
    {
        if ( m_IsPause )
        {
            Resume();
        }
        else
        {
            Pause();
        }
    }
    /// <summary>
    /// Unlike StartCastActiveSkill, this also pauses effects and the avatar UI and sets m_IsPause.
    /// The countdown stops only because Update no longer calls its UpdateX.
    /// </summary>
    public void Pause()
    {
        m_IsPause = true;
        BattleUIManager.Instance.PauseAvatarUI();
        UnitManager.GetInstance().Pause();
        EffectManager.GetInstance().Pause();
        BulletManager.GetInstance().Pause();
        AreaBuffObjectManager.GetInstance().Pause();
    }

    public void Resume()
    {
        m_IsPause = false;
        BattleUIManager.Instance.ResumeAvatarUI();
        UnitManager.GetInstance().Resume();
        EffectManager.GetInstance().Resume();
        BulletManager.GetInstance().Resume();
        AreaBuffObjectManager.GetInstance().Resume();
    }

    /// <summary>
    /// Bounds are inclusive. For example, (1.8, 0, -4) is inside, while x 1.9 or z -1.4 is outside;
    /// y is ignored.
    /// </summary>
    public bool InBattleArea(Vector3 pos)
    {
        if (pos.x < MovingLimit.z ||
            pos.x > MovingLimit.w ||
            pos.z < MovingLimit.x ||
            pos.z > MovingLimit.y)
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// Clamps each axis on its own and edits the caller's vector in place. For example, (2.5, 0,
    /// -1.0) becomes (1.8, 0, -1.5).
    /// </summary>
    public void ConstraintArea(ref Vector3 pos)
    {
        if (pos.x < MovingLimit.z)
        {
            pos.x = MovingLimit.z;
        }
        else if(pos.x > MovingLimit.w)
        {
            pos.x = MovingLimit.w;
        }
        if (pos.z < MovingLimit.x)
        {
            pos.z = MovingLimit.x;
        }
        else if (pos.z > MovingLimit.y)
        {
            pos.z = MovingLimit.y;
        }
    }
    /// <summary>
    /// Projects through Camera.main (the camera tagged MainCamera), not m_MainCamera. Depth is
    /// zeroed before unprojecting through the UI camera, whose x/y result does not depend on depth
    /// when the camera is orthographic.
    /// </summary>
    public Vector3 WorldToUIPostion(Vector3 pos)
    {
         Vector3 screenPos = UnityEngine.Camera.main.WorldToScreenPoint(pos);
        screenPos.z = 0;
        return m_UiCamera.ScreenToWorldPoint(screenPos);
    }

    /// <summary>
    /// Draws the MovingLimit rectangle at y = 0 in the Scene view when ShowDebug is on.
    /// </summary>
    public void OnDrawGizmos()
    {
        if ( ShowDebug )
        {
            Gizmos.color = Color.red;
            Gizmos.DrawLine(new Vector3(MovingLimit.z, 0.0f, MovingLimit.y), new Vector3(MovingLimit.w, 0.0f, MovingLimit.y));
            Gizmos.DrawLine(new Vector3(MovingLimit.w, 0.0f, MovingLimit.y), new Vector3(MovingLimit.w, 0.0f, MovingLimit.x));
            Gizmos.DrawLine(new Vector3(MovingLimit.w, 0.0f, MovingLimit.x), new Vector3(MovingLimit.z, 0.0f, MovingLimit.x));
            Gizmos.DrawLine(new Vector3(MovingLimit.z, 0.0f, MovingLimit.x), new Vector3(MovingLimit.z, 0.0f, MovingLimit.y));
        }
    }
}
