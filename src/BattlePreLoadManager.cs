/*
 * Builds and runs the battle preload queue. Start gathers resource names through InitPreLoadData
 * from both sides' cards, their skills, summoned units and shared effects, picks the background
 * texture by battle mode, and turns everything into LoadItem entries. Load starts one item at a
 * time. Update, called each frame, polls the current item, moves to the next once it reports
 * loaded, and forwards the fraction done to LoadingManager. LoadItem maps each resource type to a
 * ResManager or LResources request whose callback sets its loaded flag, and for some types also
 * passes the result to an optional callback.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using LuaInterface;
using UnityEngine;

public class BattlePreLoadManager : PreLoadInterface
{
    /// <summary>
    /// Resource names gathered by InitPreLoadData; each list holds a name at most once.
    /// </summary>
    private List<string> m_BattleEffects;
    private List<string> m_BattleSpineEffects;
    private List<string> m_Models;
    private List<string> m_BattleTextures;
    private List<string> m_Spines;

    /// <summary>
    /// Items still waiting. Load removes from the front, so items load in the order Start queued
    /// them, with the shadow model and background first.
    /// </summary>
    private List<LoadItem> m_WillBeLoadList;
    private LoadItem m_CurLoad;

    /// <summary>
    /// Set only by Load once the queue is empty; it stops Update from polling further.
    /// </summary>
    private bool m_IsAllLoad;
    /// <summary>
    /// Stays false until the first Load starts an item, so Update skips polling until Start has set
    /// m_CurLoad.
    /// </summary>
    private bool m_Runable;

    private float m_Progress;
    /// <summary>
    /// Counts are floats so the progress division in Update is not integer division. The total is
    /// fixed when Start finishes queuing and is at least 2, because the shadow and the background
    /// are always queued.
    /// </summary>
    private float m_WillBeLoadCount;
    private float m_LoadedCount;

    public BattlePreLoadManager()
    {

    }

    public float Progress
    {
        get
        {
            return m_Progress;
        }
    }

    public bool IsAllLoad
    {
        get
        {
            return m_IsAllLoad;
        }
    }

    #region 基础接口

    /// <summary>
    /// Works only after Start, which creates the lists. It empties them but leaves m_IsAllLoad,
    /// m_Runable and the counters as they were.
    /// </summary>
    public void Destroy()
    {
        m_BattleEffects.Clear();
        m_BattleSpineEffects.Clear();
        m_Models.Clear();
        m_BattleTextures.Clear();
        m_Spines.Clear();
        m_CurLoad = null;
        m_WillBeLoadList.Clear();

    }

	public void Start()
    {
        // Runs first because it fills the name lists that the loops below read.
        InitPreLoadData();
        m_WillBeLoadList = new List<LoadItem>();
        // 添加加载内容
        m_WillBeLoadList.Add(new LoadItem("shadow", ResType.Model));

        // 背景贴图
        switch (BattleApp.BattleModel)
        {
            // 三路接口
            case BattleModel.ThreeXianBattle:
                // A mode with no case here leaves BattleApp.BattleBackgroundTextureName as it was,
                // and that value is still queued below.
                BattleApp.BattleBackgroundTextureName = ThreeBrushesModel.Instance.MapSpriteName;
                break;
            case BattleModel.MapBattle:
                BattleApp.BattleBackgroundTextureName = NewMapStageModel.GetInstance().GetStageBgRes();
                break;
            case BattleModel.Guide:
            case BattleModel.CommonPK:
            case BattleModel.PVE:
                BattleApp.BattleBackgroundTextureName = "battle_01";
                break;
            case BattleModel.RefreshMonster:
            case BattleModel.NoLifeBattle:
                BattleApp.BattleBackgroundTextureName = "battle_13";
                break;
            case BattleModel.LabberArena:
                
                // Random.Range with ints excludes the upper bound, so the index is 2 to 11. Values
                // under 10 get a leading zero, so 7 gives battle_07 and 11 gives battle_11.
                int labberBackgroundIndex = UnityEngine.Random.Range(2, 12);
                
                string labberBackgroundName = "battle_";
                
                if (labberBackgroundIndex < 10)
                {
                    labberBackgroundName = labberBackgroundName + "0" + labberBackgroundIndex.ToString();
                }
                else
                {
                    labberBackgroundName += labberBackgroundIndex.ToString();
                }
                BattleApp.BattleBackgroundTextureName = labberBackgroundName;
                break;
            case BattleModel.MazeBattle:
                BattleApp.BattleBackgroundTextureName = "battle_13";
                break;
            case BattleModel.Friend:
                // Same random pick as LabberArena: an index of 2 to 11, zero-padded to two digits.
                int friendBackgroundIndex = UnityEngine.Random.Range(2, 12);

                string friendBackgroundName = "battle_";

                if (friendBackgroundIndex < 10)
                {
                    friendBackgroundName = friendBackgroundName + "0" + friendBackgroundIndex.ToString();
                }
                else
                {
                    friendBackgroundName += friendBackgroundIndex.ToString();
                }
                BattleApp.BattleBackgroundTextureName = friendBackgroundName;
                break;
        }

        // Queued right after the shadow model, so the background is the second item loaded.
        m_WillBeLoadList.Add(new LoadItem(BattleApp.BattleBackgroundTextureName, ResType.BattleTexture));
        



        // Queue order is battle effects, Spine effects, models, then Spines; each name becomes one
        // LoadItem.
        foreach (string str in m_BattleEffects)
        {
            Debuger.Log("BattleEffect:" + str);
            m_WillBeLoadList.Add(new LoadItem(str, ResType.BattleEffect));
        }
        foreach (string str in m_BattleSpineEffects)
        {
            Debuger.Log("BattleSpineEffects:" + str);
            m_WillBeLoadList.Add(new LoadItem(str, ResType.BattleSpineEffect));
        }

        foreach (string str in m_Models)
        {
            Debuger.LogWarning("m_Model:" + str);
            m_WillBeLoadList.Add(new LoadItem(str, ResType.Model));
        }
        foreach (string str in m_Spines)
        {
            Debuger.Log("m_Spines:" + str);
            m_WillBeLoadList.Add(new LoadItem(str, ResType.BattleSpine));
        }

        foreach (string str in m_BattleTextures)
        {
            Debuger.Log("m_Textures:" + str);
        }

        // Captured before Load removes anything, so it stays the fixed denominator for progress.
        m_WillBeLoadCount = m_WillBeLoadList.Count;
        // Starts only the first item; Update advances the rest.
        Load();
    }

    void Load()
    {
        // Called from Start and then from Update each time the current item finishes. When nothing
        // is left it marks completion and calls OnLoadFinish, which happens once because Update
        // stops calling Load after m_IsAllLoad is set.
        if (m_WillBeLoadList.Count == 0)
        {
            m_IsAllLoad = true;
            OnLoadFinish();
        }
        else
        {
            // Takes the front item, so loading is strictly one at a time; the item's request
            // callback later flips IsLoaded.
            m_CurLoad = m_WillBeLoadList[0];
            m_WillBeLoadList.RemoveAt(0);
            m_CurLoad.Load();
            m_Runable = true;
        }
    }

    public void Update()
    {
        // Advances at most one item per frame, so a queue of N items needs at least N frames even
        // if every request completes at once.
        if (!m_IsAllLoad && m_Runable)
        {
            if (m_CurLoad.IsLoaded)
            {
                m_LoadedCount++;
                Load();
            }
            // Computed after the possible Load call, so the frame that finishes the last item
            // reports 1. For example, 12 queued and 3 finished gives 0.25.
            m_Progress = m_LoadedCount / m_WillBeLoadCount;
            SetProgress( m_LoadedCount / m_WillBeLoadCount );
        }
    }

    public void SetProgress(float Progress)
    {
        LoadingManager.Instance.SetProgress(Progress);
    }

    public void OnLoadFinish()
    {
        LoadingManager.Instance.OnLoadFinish();
    }

    public void SetTips(string Val)
    {
        LoadingManager.Instance.SetTips(Val);
    }
    #endregion

    /// <summary>
    /// 筛选server给出的可使用card卡牌中名字相同的模型
    /// </summary>
    private  List<string> GetSameModel(ArrayList list1, ArrayList list2)
    {
        // Returns each model name found in both lists, once, in the order first met in list2:
        // list1 {A,B} and list2 {B,C,B} give {B}. Elements are cast to RoleCardInfo, so any other
        // element type throws InvalidCastException.
        List<string> names = new List<string>();
        foreach (RoleCardInfo secondCard in list2)
        {
            foreach (RoleCardInfo firstCard in list1)
            {
                if (secondCard.ModelName == firstCard.ModelName && !names.Contains(secondCard.ModelName))
                {
                    names.Add(secondCard.ModelName);
                }
            }
        }
        return names;
    }

    private void InitPreLoadData()
    {
        // Fresh lists on each call, so a repeated Start does not carry over earlier names.
        m_BattleEffects = new List<string>();
        m_BattleSpineEffects = new List<string>();
        m_Models = new List<string>();
        m_BattleTextures = new List<string>();
        m_Spines = new List<string>();


        // Both sides' cards go into one list, which the loop below also extends with summoned
        // units.
        ArrayList roleinfoArrayList = new ArrayList();

        roleinfoArrayList.AddRange(Leader.Instance.CardList);

        roleinfoArrayList.AddRange(Leader.Instance.EnemyList);
         

        /*******筛选cardlist与enemylist中重复的model********/
        m_BattleTextures.AddRange(GetSameModel(Leader.Instance.CardList, Leader.Instance.EnemyList));


        RoleCardInfo info = null;
        // Count is read on every iteration, so units appended inside the loop are processed too,
        // including their own skills and summons. The Contains check skips a unit the list already
        // holds.
        for (int i = 0; i < roleinfoArrayList.Count; i++)
        {
            info = roleinfoArrayList[i] as RoleCardInfo;
            // Every card's CardId must exist in UnitConfig.dic, because the indexer throws
            // KeyNotFoundException otherwise.
            UnitConfig config = UnitConfig.dic[info.CardId];
            if (!m_Models.Contains(config.resName))
            {
                m_Models.Add(config.resName);
            }

            List<CardSkillInfo> cardSkillInfo = info.CardSkillInfo;
            SkillConfig SkillConfig = null;
            SkillEditorProtocol protocol = null;
            foreach (CardSkillInfo item in cardSkillInfo)
            {
                // A skill contributes resources only when it is active, unless
                // GameApp.IsUnlockSkill makes every skill count.
                if (item.IsActive || GameApp.IsUnlockSkill)
                {
                    SkillConfig = SkillConfig.GetSkillConfig(item.SkillId, item.SkillLevel);
                    // add 增加召唤单位
                    if (SkillConfig.extConfigs.ContainsKey(SkillExtType.AdditionalUnit))
                    {
                        // The extension value is parsed as the summoned unit's card id; a
                        // non-numeric value makes Int32.Parse throw.
                        RoleCardInfo unitInfo = Leader.Instance.GetCardById(Int32.Parse(SkillConfig.extConfigs[SkillExtType.AdditionalUnit]), 1, 1, 1, string.Empty);
                        if (!roleinfoArrayList.Contains(unitInfo))
                        {
                            roleinfoArrayList.Add(unitInfo);
                        }
                    }
                    //add 增加额外的隐藏模型
                    if (SkillConfig.extConfigs.ContainsKey(SkillExtType.AdditionalModel))
                    {
                        if (!m_Models.Contains(SkillConfig.extConfigs[SkillExtType.AdditionalModel]))
                        {
                            m_Models.Add(SkillConfig.extConfigs[SkillExtType.AdditionalModel]);
                        }
                    }


                    // Effect names come from the skill's editor data: the effects of each step,
                    // plus each bullet's own resource and its explore and attack effects.
                    protocol = GameData.Instance.SkillEditorDictionary[SkillConfig.actionDataId];
                    
                    //添加所有可能出现的BattleEffect
                    foreach (SkillStepItem config2 in protocol.ConfigList)
                    {
                        foreach (EffectEditorConfigItem effectconfig2 in config2.EffectList)
                        {
                            // Names that are blank after trimming are skipped; the name stored is
                            // the untrimmed one.
                            if ((!m_BattleEffects.Contains(effectconfig2.EffectName)) && (!effectconfig2.EffectName.Trim().Equals(string.Empty)))
                                m_BattleEffects.Add(effectconfig2.EffectName);
                        }
                    }

                    foreach (BulletEditorConfigItem config3 in protocol.BulletConfig)
                    {
                        //子弹特效添加
                        if ((!m_BattleEffects.Contains(config3.BulletResName)) && (!config3.BulletResName.Trim().Equals(string.Empty)))
                            m_BattleEffects.Add(config3.BulletResName);
                        if ((!m_BattleEffects.Contains(config3.BulletExploreEffect.EffectName)) && (!config3.BulletExploreEffect.EffectName.Trim().Equals(string.Empty)))
                            m_BattleEffects.Add(config3.BulletExploreEffect.EffectName);
                        if ((!m_BattleEffects.Contains(config3.BulletAttackEffect.EffectName)) && (!config3.BulletAttackEffect.EffectName.Trim().Equals(string.Empty)))
                            m_BattleEffects.Add(config3.BulletAttackEffect.EffectName);
                    }
                    // Spine data is keyed by skill id and is collected only for active skills of
                    // hero units.
                    if ((config.type == UnitType.Hero) && (SkillConfig.type == EnumLibrary.SkillType.SKILL_ACTIVE))
                    {
                        if (!GameData.Instance.SpineDataDictionary.ContainsKey(SkillConfig.id))
                        {
                            UnityEngine.Debug.LogError("Spine动画" + SkillConfig.id + "不存在");
                            // Logs and moves on to the next skill; models and effects already
                            // gathered for this skill stay in the lists.
                            continue;
                        }
                        SpineData data2 = GameData.Instance.SpineDataDictionary[SkillConfig.id];
                        foreach (SpineEffectData data3 in data2.SpineEffectConfig)
                        {
                            if ((!m_BattleSpineEffects.Contains(data3.EffectResName)) && (!data3.EffectResName.Trim().Equals(string.Empty)))
                                m_BattleSpineEffects.Add(data3.EffectResName);
                        }
                        foreach (SpineModelData data4 in data2.SpineModelConfig)
                        {
                            if ((!m_Spines.Contains(data4.EffectResName)) && (!data4.EffectResName.Trim().Equals(string.Empty)))
                                m_Spines.Add(data4.EffectResName);
                        }
                    }
                }
            }
        }
        // 添加通用效果
        EffectManager.InitBattleGeneralEffect();
        // Shared effects are added after all cards, with the same duplicate and blank-name checks.
        foreach (KeyValuePair<int, EffectEditorConfigItem> pair in EffectManager.GeneralEffectConfigs)
        {
            if ((!m_BattleEffects.Contains(pair.Value.EffectName)) && (!pair.Value.EffectName.Trim().Equals(string.Empty)))
                m_BattleEffects.Add(pair.Value.EffectName);
        }
        // add Spine通用结算动画资源
        SpineData data = GameData.Instance.SpineDataDictionary[10086];
        // These Spine effects and models are queued whichever units take part. The dictionary
        // entry read above must exist, or its indexer throws.
        foreach (SpineEffectData data3 in data.SpineEffectConfig)
        {
            if ((!m_BattleSpineEffects.Contains(data3.EffectResName)) && (!data3.EffectResName.Trim().Equals(string.Empty)))
                m_BattleSpineEffects.Add(data3.EffectResName);
        }
        foreach (SpineModelData data4 in data.SpineModelConfig)
        {
            if ((!m_Spines.Contains(data4.EffectResName)) && (!data4.EffectResName.Trim().Equals(string.Empty)))
                m_Spines.Add(data4.EffectResName);
        }


    }
}

/// <summary>
/// One queued resource: a name, a ResType, and a completion flag set by the request callback that
/// Load starts.
/// </summary>
public class LoadItem
{
    private string m_Name;
    private bool m_IsLoaded;
    private float m_StartTime;
    private float m_CostTick;

    private ResType m_Type;

    public delegate void CallBack(object Data);

    /// <summary>
    /// Optional extra callback. Only the Config, ModelPackage, ModelTexPackage, UITexPackage and
    /// AudioPackage cases invoke it with the loaded data.
    /// </summary>
    public CallBack OnCallBack;
    public LoadItem(string name, ResType type, object CallFun = null  )
    {
        m_Name = name;
        m_Type = type;

        if (CallFun != null)
        {
            // An object that is not a CallBack makes the as cast yield null, leaving OnCallBack
            // unset without error.
            OnCallBack = CallFun as CallBack;
        }
    }

    public string Path
    {
        get { return m_Name; }
    }

    public bool IsLoaded
    {
        get
        {
            return m_IsLoaded;
        }
        set
        {
            m_IsLoaded = value;
        }
    }

    public float CostTick
    {
        get
        {
            return m_CostTick;
        }
    }

    public ResType Type
    {
        get
        {
            return m_Type;
        }
    }
    
    public void Load()
    {
        m_StartTime = Time.realtimeSinceStartup;

        // A ResType with no case here sends no request and leaves IsLoaded false.
        switch (m_Type)
        {
            // Package types all use ReqResourcesPackage and differ only in the base path taken
            // from ResPathManager.
            case ResType.BattleEffectPackage:
                ResManager.GetInstance().ReqResourcesPackage(m_Name, ResPathManager.BattleEffectPath, delegate(AssetBundle go)
                {
                    m_IsLoaded = true;
                });
                break;
            case ResType.BattleEffect:
                ResManager.GetInstance().ReqBattleEffect(m_Name,
                    delegate(GameObject go)
                    {
                        m_IsLoaded = true;
                    }
                );
                break;
            case ResType.BattleSpineEffect:
                ResManager.GetInstance().ReqBattleSpineEffect(m_Name, delegate(GameObject go)
                {
                    m_IsLoaded = true;
                });
                break;
            case ResType.BattleTexture:
                ResManager.GetInstance().ReqBattleTexture(m_Name,
                    delegate(Texture tex)
                    {
                        m_IsLoaded = true;
                    }
                );
                break;
            case ResType.UiTexture:
                ResManager.GetInstance().ReqUiTexture(m_Name,
                    delegate(Texture tex)
                    {
                        m_IsLoaded = true;
                    }
                );
                break;
            case ResType.Model:
                ResManager.GetInstance().ReqModel(m_Name, 
                    delegate(GameObject go)
                    {
                        m_IsLoaded = true;
                    }
                );
                break;
            case ResType.BattleSpine:
                ResManager.GetInstance().ReqBattleSpine(m_Name,
                    delegate(GameObject go)
                    {
                        m_IsLoaded = true;
                    }
                );
                break;
            case ResType.UiSpine:
                ResManager.GetInstance().ReqUiSpine(m_Name,
                    delegate(GameObject go)
                    {
                        m_IsLoaded = true;
                    }
                );
                break;
            case ResType.UIPackage:
                ResManager.GetInstance().ReqResourcesPackage(m_Name, ResPathManager.UiPath, delegate(AssetBundle go)
                {
                    m_IsLoaded = true;
                });
                break;

            case ResType.UI:
                ResManager.GetInstance().ReqUI(m_Name,
                    delegate(GameObject go, string ModelName, string InfoName, object Data)
                    {
                        m_IsLoaded = true;
                    }, null, null, null
                );
                break;
            case ResType.UIAtalas:
                ResManager.GetInstance().ReqUiAtlasAssetbundle(m_Name, ResPathManager.UiAtlasPath, delegate(AssetBundle go)
                {
                    m_IsLoaded = true;
                });
                break;

            case ResType.UIEffectPackage:
                ResManager.GetInstance().ReqResourcesPackage(m_Name, ResPathManager.UiEffectPath, delegate(AssetBundle go)
                {
                    m_IsLoaded = true;
                });
                break;
            case ResType.UIEffect:
                ResManager.GetInstance().ReqUiEffect(m_Name,
                    delegate(GameObject go)
                    {
                        m_IsLoaded = true;
                    }
                );
                break;
            case ResType.UIDependRes:
                ResManager.GetInstance().ReqResourcesPackage(m_Name, ResPathManager.UiResPath, delegate(AssetBundle go)
                {
                    m_IsLoaded = true;
                });
                break;
            case ResType.ScriptPackage:
                ResManager.GetInstance().ReqResourcesPackage(m_Name, ResPathManager.TextPath, delegate(AssetBundle go)
                {
                    m_IsLoaded = true;
                });
                break;

            case ResType.Script:
                ResManager.GetInstance().ReqScript(m_Name,
                    delegate(TextAsset go)
                    {
                        m_IsLoaded = true;
                    }
                );
                break;

            case ResType.Config:
                {
                    // Config is the one type loaded through LResources, and its callback receives
                    // the text.
                    LResources.GetInstance().ReqText(m_Name, delegate(string Text)
                    {
                        m_IsLoaded = true;
                        // IsLoaded is set before the extra callback runs, so the callback already
                        // sees the item as loaded.
                        if( OnCallBack!= null)
                        {
                            OnCallBack(Text);
                        }

                    });
                }
                break;

            case ResType.ModelPackage:
                ResManager.GetInstance().ReqResourcesPackage(m_Name, ResPathManager.ModelPath, delegate(AssetBundle go)
                {
                    m_IsLoaded = true;
                    if( OnCallBack != null)
                    {
                        OnCallBack(go);
                    }
                });
                break;

            case ResType.ModelTexPackage:
                ResManager.GetInstance().ReqResourcesPackage(m_Name, ResPathManager.BattleTexturePath, delegate(AssetBundle go)
                {
                    m_IsLoaded = true;
                    if (OnCallBack != null)
                    {
                        OnCallBack(go);
                    }
                });
                break;
            case ResType.UITexPackage:
                ResManager.GetInstance().ReqResourcesPackage(m_Name, ResPathManager.UiTexturePath, delegate(AssetBundle go)
                {
                    m_IsLoaded = true;
                    if (OnCallBack != null)
                    {
                        OnCallBack(go);
                    }
                });
                break;
            case ResType.AudioPackage:
                ResManager.GetInstance().ReqResourcesPackage(m_Name, ResPathManager.AudioPath, delegate(AssetBundle go)
                {
                    m_IsLoaded = true;
                    if (OnCallBack != null)
                    {
                        OnCallBack(go);
                    }
                });
                break;

        }

    }

}
