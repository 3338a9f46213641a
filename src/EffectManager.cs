/*
 * Loads effect configs for a battle, then spawns, tracks and controls the effects built from them.
 * InitBattleGeneralEffect caches one config per general effect id. InitBattleEffect does that too
 * and also works out fixed world points from the battle's moving limit, so it must run before
 * ShowGeneralEffect or any screen-anchored effect is used. Each ShowEffect call plays the config's
 * sound and spawns the prefab from the pool. It then places the prefab, wraps it in an Effect and
 * files it in m_Effects under the owner's UID or under WORLD, which Pause, Resume, Reverse, Remove
 * and Destroy then walk. PlayUIEffect stands apart: it loads a UI effect and never registers it.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

public class EffectManager
{
    #region 通用特效定义
    /// <summary>
    /// General effect ids. Each one is also the key InitBattleGeneralEffect uses to read that
    /// effect's config from GameData's SkillEditorDictionary, and the key for GeneralEffectConfigs.
    /// </summary>
    public const int EFFECT_BLOCK = 20001;
    public const int EFFECT_PO_FANG = 20002;
    public const int EFFECT_DODGE = 20003;
    public const int EFFECT_FALL = 20004;
    public const int EFFECT_DEAD = 20005;
    public const int EFFECT_MOVE = 20006;
    public const int EFFECT_FUKONG_FALL = 20007;
    public const int EFFECT_CRIT = 20008;
    public const int EFFECT_DIZZINESS = 20009;
    public const int EFFECT_PARALYSIS = 20010;
    public const int EFFECT_CURE_REDUCE = 20011;
    public const int EFFECT_SLEEP = 20012;
    public const int EFFECT_POISON = 20013;
    public const int EFFECT_BURNING = 20014;
    public const int EFFECT_BLEED = 20015;
    public const int EFFECT_CHARM = 20016;
    public const int EFFECT_EMPTY_BLOCK = 20017;
    public const int EFFECT_SLOWSPEED = 20018;
    public const int EFFECT_HOT = 20019;
    public const int EFFECT_SKILL_PROGRESS_COMPLETED = 20020;
    public const int EFFECT_SLOW_ATTACK = 20021;
    public const int EFFECT_LOST = 20022;
    public const int EFFECT_HURT_BOUNCE = 20024;
    public const int EFFECT_SHARE_HURT = 20025;
    public const int EFFECT_BOUNCE = 20026;
    public const int EFFECT_CLONE_SHOW_HIDE = 20027;
    public const int EFFECT_ADD_ATTACK = 20028;
    public const int EFFECT_BLINK = 20029;        //闪烁
    public const int EFFECT_ACCELERATE = 20030;   //加速移动
    public const int EFFECT_ABSORB_DAMAGE = 20031;//吸收伤害
    public const int EFFECT_SUCK_BLOOD = 20032;   //吸血
    public const int EFFECT_SILENT = 20033;       //沉默
    public const int EFFECT_SUOLIAN1 = 20034;     //郁金·暗螺套装 双方伤害
    public const int EFFECT_SUOLIAN2 = 20035;     //郁金·暗螺套装 给予伤害
    public const int EFFECT_SUOLIAN3 = 20036;     //郁金·暗螺套装 受到伤害
    public const int EFFECT_BATI = 20037;  //拔刀表现标记

    //射击塔防特效
    public static int WORLD = 0;
    /// <summary>
    /// These ids and WORLD are static fields, not constants, so they can be reassigned at runtime.
    /// WORLD (0) is the m_Effects key for effects that are placed in the world rather than tracked
    /// under a unit.
    /// </summary>
    public static int EFFECT_ARROW = 40001;
    public static int EFFECT_CIRCLE_SMALL = 40002;
    public static int EFFECT_CIRCLE_MIDDLE = 40003;
    public static int EFFECT_CIRCLE_BIG = 40004;
    public static int EFFECT_FOOT_HALO_OPPOSITESIDE = 40005;
    public static int EFFECT_FOOT_HALO_OWNSIDE = 40006;
    public static int EFFECT_SELECTED = 40007;

    #endregion

    /// <summary>
    /// Holds one config per general effect id, filled by InitBattleGeneralEffect. It is static, so
    /// it is shared and persists until Destroy or the next init clears it.
    /// </summary>
    static public Dictionary<int, EffectEditorConfigItem> GeneralEffectConfigs = new Dictionary<int, EffectEditorConfigItem>();
    static EffectManager m_Instance;
    /// <summary>
    /// Holds the effects now shown, grouped by key: the owner's UID for effects attached to a unit
    /// and WORLD for world-placed ones. Remove finds an effect by its m_Uid, so that value must
    /// equal the key it was added under.
    /// </summary>
    private Dictionary<int, List<Effect>> m_Effects;

    /// <summary>
    /// World points used for screen anchors, computed by InitBattleEffect. Until that runs they are
    /// all zero vectors.
    /// </summary>
    private Vector3 m_ScreenCenterPosition;
    private Vector3 m_ScreenCenterBottomPosition;
    private Vector3 m_ScreenCenterTopPosition;
    private Vector3 m_ScreenLeftPosition;
    private Vector3 m_ScreenRightPosition;

    /// <summary>
    /// Private, so GetInstance is the only way to create the manager.
    /// </summary>
    private EffectManager()
    {
        m_Effects = new Dictionary<int, List<Effect>>();
    }

    /// <summary>
    /// Tears down the whole manager. It clears the shared configs and destroys every tracked
    /// effect, then drops the dictionary and the singleton. The next GetInstance builds a fresh
    /// manager, but this old object must not be used again because m_Effects is now null.
    /// </summary>
    public void Destroy()
    {
        GeneralEffectConfigs.Clear();
        foreach (KeyValuePair<int, List<Effect>> pair in m_Effects)
        {
            for (int i = 0; i < pair.Value.Count; ++i)
                pair.Value[i].Destroy();
            pair.Value.Clear();
        }
        m_Effects.Clear();
        m_Effects = null;
        m_Instance = null;
    }

    /// <summary>
    /// Lazily creates the singleton on first use and again after Destroy has cleared it.
    /// </summary>
    public static EffectManager GetInstance()
    {
        if (m_Instance == null)
        {
            m_Instance = new EffectManager();
        }
        return m_Instance;
    }

    /// <summary>
    /// Loads the general configs first, then derives the screen points. MovingLimit's x and y bound
    /// the z axis and its z and w bound the x axis.
    /// </summary>
    public void InitBattleEffect()
    {
        InitBattleGeneralEffect();
        Vector4 limit = BattleApp.MovingLimit;
        // Example: limit (x=-5, y=5, z=-10, w=10) gives centre (0,0,0) and bottom (0,0,-5). Top is
        // raised to y=2. Left and right are a quarter of the x span (20 * 0.25 = 5) either side,
        // at x=-5 and x=5.
        m_ScreenCenterPosition = new Vector3((limit.z + limit.w) * 0.5f, 0, (limit.y + limit.x) * 0.5f);
        m_ScreenCenterBottomPosition = new Vector3(m_ScreenCenterPosition.x, 0, limit.x);
        m_ScreenCenterTopPosition = new Vector3(m_ScreenCenterPosition.x, 2, m_ScreenCenterPosition.z);
        m_ScreenLeftPosition = new Vector3(m_ScreenCenterPosition.x - (limit.w - limit.z) * 0.25f, 0, m_ScreenCenterPosition.z);
        m_ScreenRightPosition = new Vector3(m_ScreenCenterPosition.x + (limit.w - limit.z) * 0.25f, 0, m_ScreenCenterPosition.z);
    }

    /// <summary>
    /// Clears the cache before refilling it, so calling this again does not throw on a duplicate
    /// key. Each entry takes the first effect of the first config for that id. A missing id throws
    /// KeyNotFoundException, and an empty list throws an out-of-range exception.
    /// </summary>
    public static void InitBattleGeneralEffect()
    {
        GeneralEffectConfigs.Clear();
        GeneralEffectConfigs.Add(EFFECT_BLOCK, GameData.Instance.SkillEditorDictionary[EFFECT_BLOCK].ConfigList[0].EffectList[0]);
        GeneralEffectConfigs.Add(EFFECT_PO_FANG, GameData.Instance.SkillEditorDictionary[EFFECT_PO_FANG].ConfigList[0].EffectList[0]);
        GeneralEffectConfigs.Add(EFFECT_DODGE, GameData.Instance.SkillEditorDictionary[EFFECT_DODGE].ConfigList[0].EffectList[0]);
        GeneralEffectConfigs.Add(EFFECT_FALL, GameData.Instance.SkillEditorDictionary[EFFECT_FALL].ConfigList[0].EffectList[0]);
        GeneralEffectConfigs.Add(EFFECT_DEAD, GameData.Instance.SkillEditorDictionary[EFFECT_DEAD].ConfigList[0].EffectList[0]);

        GeneralEffectConfigs.Add(EFFECT_MOVE, GameData.Instance.SkillEditorDictionary[EFFECT_MOVE].ConfigList[0].EffectList[0]);
        GeneralEffectConfigs.Add(EFFECT_FUKONG_FALL, GameData.Instance.SkillEditorDictionary[EFFECT_FUKONG_FALL].ConfigList[0].EffectList[0]);
        GeneralEffectConfigs.Add(EFFECT_CRIT, GameData.Instance.SkillEditorDictionary[EFFECT_CRIT].ConfigList[0].EffectList[0]);
        GeneralEffectConfigs.Add(EFFECT_BOUNCE, GameData.Instance.SkillEditorDictionary[EFFECT_BOUNCE].ConfigList[0].EffectList[0]);
        GeneralEffectConfigs.Add(EFFECT_DIZZINESS, GameData.Instance.SkillEditorDictionary[EFFECT_DIZZINESS].ConfigList[0].EffectList[0]);
        GeneralEffectConfigs.Add(EFFECT_HURT_BOUNCE, GameData.Instance.SkillEditorDictionary[EFFECT_HURT_BOUNCE].ConfigList[0].EffectList[0]);
        GeneralEffectConfigs.Add(EFFECT_SHARE_HURT, GameData.Instance.SkillEditorDictionary[EFFECT_SHARE_HURT].ConfigList[0].EffectList[0]);

        GeneralEffectConfigs.Add(EFFECT_SLOW_ATTACK, GameData.Instance.SkillEditorDictionary[EFFECT_SLOW_ATTACK].ConfigList[0].EffectList[0]);
        GeneralEffectConfigs.Add(EFFECT_POISON, GameData.Instance.SkillEditorDictionary[EFFECT_POISON].ConfigList[0].EffectList[0]);
        GeneralEffectConfigs.Add(EFFECT_BURNING, GameData.Instance.SkillEditorDictionary[EFFECT_BURNING].ConfigList[0].EffectList[0]);
        GeneralEffectConfigs.Add(EFFECT_PARALYSIS, GameData.Instance.SkillEditorDictionary[EFFECT_PARALYSIS].ConfigList[0].EffectList[0]);
        GeneralEffectConfigs.Add(EFFECT_CURE_REDUCE, GameData.Instance.SkillEditorDictionary[EFFECT_CURE_REDUCE].ConfigList[0].EffectList[0]);
        GeneralEffectConfigs.Add(EFFECT_SLEEP, GameData.Instance.SkillEditorDictionary[EFFECT_SLEEP].ConfigList[0].EffectList[0]);
        GeneralEffectConfigs.Add(EFFECT_BLEED, GameData.Instance.SkillEditorDictionary[EFFECT_BLEED].ConfigList[0].EffectList[0]);
        GeneralEffectConfigs.Add(EFFECT_CHARM, GameData.Instance.SkillEditorDictionary[EFFECT_CHARM].ConfigList[0].EffectList[0]);

        GeneralEffectConfigs.Add(EFFECT_EMPTY_BLOCK, GameData.Instance.SkillEditorDictionary[EFFECT_EMPTY_BLOCK].ConfigList[0].EffectList[0]);
        GeneralEffectConfigs.Add(EFFECT_SLOWSPEED, GameData.Instance.SkillEditorDictionary[EFFECT_SLOWSPEED].ConfigList[0].EffectList[0]);
        GeneralEffectConfigs.Add(EFFECT_HOT, GameData.Instance.SkillEditorDictionary[EFFECT_HOT].ConfigList[0].EffectList[0]);
        GeneralEffectConfigs.Add(EFFECT_SKILL_PROGRESS_COMPLETED, GameData.Instance.SkillEditorDictionary[EFFECT_SKILL_PROGRESS_COMPLETED].ConfigList[0].EffectList[0]);
        GeneralEffectConfigs.Add(EFFECT_LOST, GameData.Instance.SkillEditorDictionary[EFFECT_LOST].ConfigList[0].EffectList[0]);

        GeneralEffectConfigs.Add(EFFECT_CLONE_SHOW_HIDE, GameData.Instance.SkillEditorDictionary[EFFECT_CLONE_SHOW_HIDE].ConfigList[0].EffectList[0]);
        GeneralEffectConfigs.Add(EFFECT_ADD_ATTACK, GameData.Instance.SkillEditorDictionary[EFFECT_ADD_ATTACK].ConfigList[0].EffectList[0]);
        //新增统一特效表现
        GeneralEffectConfigs.Add(EFFECT_BLINK, GameData.Instance.SkillEditorDictionary[EFFECT_BLINK].ConfigList[0].EffectList[0]);
        GeneralEffectConfigs.Add(EFFECT_ACCELERATE, GameData.Instance.SkillEditorDictionary[EFFECT_ACCELERATE].ConfigList[0].EffectList[0]);
        GeneralEffectConfigs.Add(EFFECT_ABSORB_DAMAGE, GameData.Instance.SkillEditorDictionary[EFFECT_ABSORB_DAMAGE].ConfigList[0].EffectList[0]);
        GeneralEffectConfigs.Add(EFFECT_SUCK_BLOOD, GameData.Instance.SkillEditorDictionary[EFFECT_SUCK_BLOOD].ConfigList[0].EffectList[0]);
        GeneralEffectConfigs.Add(EFFECT_SILENT, GameData.Instance.SkillEditorDictionary[EFFECT_SILENT].ConfigList[0].EffectList[0]);
        //郁金新增套装效果
        //旭
        GeneralEffectConfigs.Add(EFFECT_SUOLIAN1, GameData.Instance.SkillEditorDictionary[EFFECT_SUOLIAN1].ConfigList[0].EffectList[0]);
        //对聂小倩
        GeneralEffectConfigs.Add(EFFECT_SUOLIAN2, GameData.Instance.SkillEditorDictionary[EFFECT_SUOLIAN2].ConfigList[0].EffectList[0]);
        //聂小倩
        GeneralEffectConfigs.Add(EFFECT_SUOLIAN3, GameData.Instance.SkillEditorDictionary[EFFECT_SUOLIAN3].ConfigList[0].EffectList[0]);
        //魔杰·聂小倩UI专属技能拔刀
        GeneralEffectConfigs.Add(EFFECT_BATI, GameData.Instance.SkillEditorDictionary[EFFECT_BATI].ConfigList[0].EffectList[0]);

        //射箭塔防特效
        GeneralEffectConfigs.Add(EFFECT_ARROW, GameData.Instance.SkillEditorDictionary[EFFECT_ARROW].ConfigList[0].EffectList[0]);
        GeneralEffectConfigs.Add(EFFECT_CIRCLE_SMALL, GameData.Instance.SkillEditorDictionary[EFFECT_CIRCLE_SMALL].ConfigList[0].EffectList[0]);
        GeneralEffectConfigs.Add(EFFECT_CIRCLE_MIDDLE, GameData.Instance.SkillEditorDictionary[EFFECT_CIRCLE_MIDDLE].ConfigList[0].EffectList[0]);
        GeneralEffectConfigs.Add(EFFECT_CIRCLE_BIG, GameData.Instance.SkillEditorDictionary[EFFECT_CIRCLE_BIG].ConfigList[0].EffectList[0]);
        GeneralEffectConfigs.Add(EFFECT_FOOT_HALO_OPPOSITESIDE, GameData.Instance.SkillEditorDictionary[EFFECT_FOOT_HALO_OPPOSITESIDE].ConfigList[0].EffectList[0]);
        GeneralEffectConfigs.Add(EFFECT_FOOT_HALO_OWNSIDE, GameData.Instance.SkillEditorDictionary[EFFECT_FOOT_HALO_OWNSIDE].ConfigList[0].EffectList[0]);
        GeneralEffectConfigs.Add(EFFECT_SELECTED, GameData.Instance.SkillEditorDictionary[EFFECT_SELECTED].ConfigList[0].EffectList[0]);
    }

    /// <summary>
    /// Maps a general effect id to the prefab name of its floating text. ShowTextEffect shows
    /// nothing for ids that are not listed here.
    /// </summary>
    static Dictionary<int, string> TextEffectDic = new Dictionary<int, string>()
    {
        {EFFECT_ADD_ATTACK, "Prefab_GongJiTiSheng"},
        {EFFECT_SLOW_ATTACK, "Prefab_GongJiXiaJiang"},
        {EFFECT_PARALYSIS, "Prefab_MaBi"},
        {EFFECT_SLEEP, "Prefab_ShuiMian"},
        {EFFECT_POISON, "Prefab_ZhongDu"},
        {EFFECT_BURNING, "Prefab_ZhuoShao"},
        {EFFECT_LOST, "Prefab_FangZhu"},
        {EFFECT_CHARM, "Prefab_MeiHuo"},
        {EFFECT_CURE_REDUCE, "Prefab_HuiFuXiaJiang"},
        {EFFECT_SLOWSPEED, "Prefab_SuDuXiaJiang"},
        {EFFECT_BLEED, "Prefab_LiuXue"},
        {EFFECT_SHARE_HURT, "Prefab_ShengMingLianJie"},
        {EFFECT_SUCK_BLOOD, "Prefab_XiXue"},
        {EFFECT_ACCELERATE, "Prefab_SuDuTiSheng"},
        {EFFECT_EMPTY_BLOCK, "Prefab_WuFaGeDang"}
    };

    /// <summary>
    /// Looks up the cached config, so an id that InitBattleGeneralEffect did not register throws
    /// KeyNotFoundException. The unit becomes the owner, so the effect is tracked under its UID
    /// when the config attaches it.
    /// </summary>
    public void ShowGeneralEffect(Unit unit, int effect, int TriggerId = 0, OnEffectLoaded onEffectLoaded = null)
    {
        ShowEffect(GeneralEffectConfigs[effect], unit, TriggerId, onEffectLoaded);
        // The text popup appears only for units whose initial side is Left. Other units get the
        // visual effect without text.
        if (unit.AttributeComp.Prop.InitSide == UnitSideType.Left)
        {
            ShowTextEffect(effect, unit.GetPosition());
        }
    }

    /// <summary>
    /// Places the general effect at a world position and rotation instead of on a unit. It is
    /// always tracked under WORLD, and no text popup is shown.
    /// </summary>
    public void ShowGeneralEffect(int effect, Vector3 pos, Vector3 rot, int TriggerId = 0,
        OnEffectLoaded onEffectLoaded = null)
    {
        ShowEffect(GeneralEffectConfigs[effect], pos, rot, TriggerId, onEffectLoaded);
    }

    /// <summary>
    /// Ids without a text prefab are skipped silently.
    /// </summary>
    private void ShowTextEffect(int effectId, Vector3 pos)
    {
        if (TextEffectDic.ContainsKey(effectId))
        {
            BattleUIManager.Instance.ShowCommonTextEffect(pos, TextEffectDic[effectId]);
        }
    }

    /// <summary>
    /// Sound and visual are handled independently. The config's ShowAreaType decides whether the
    /// spawned object follows an anchor on the owner or is set once in world space. The spawn
    /// callback does the placement, reverse scaling, Effect setup and registration, and calls
    /// onEffectLoaded last.
    /// </summary>
    public void ShowEffect(EffectEditorConfigItem config, Unit owner, int TriggerId = 0, OnEffectLoaded onEffectLoaded = null)
    {
        // The sound is requested even when the effect name turns out to be empty below, because
        // this check comes before the early return.
        if (config.SoundName != "EmptySound")
        {
            GameTools.LoadAudio(config.SoundName, delegate (AudioClip Sound)
            {

                Audio.AudioManager.Instance.PlaySoundEffect(Sound, AudioEnum.SoundChannelType.CHANNEL_SKILL);

            });
        }
        // A name of "EmptyEffect", or one that is blank after trimming, means sound only, so
        // nothing is spawned.
        if (config.EffectName.Equals("EmptyEffect") || config.EffectName.Trim().Equals(string.Empty))
            return;

        PoolTool.Spawn(config.EffectName, null, ResType.BattleEffect, delegate (Transform tran)
        {
            int uid;
            // ShowAreaType 0 parents the object to the owner's anchor, so it moves with the unit.
            // The config offset and rotation are then local to that anchor, and the effect is
            // filed under the owner's UID.
            if (config.ShowAreaType == 0)
            {
                var anchor = owner.GetAnchorByID(config.Part);
                tran.parent = anchor;

                //设置闪电的起止物体
                CheckLineEffect(TriggerId, owner.UID, tran);

                tran.localPosition = new Vector3(config.x, config.y, config.z);
                tran.localRotation = Quaternion.Euler(new Vector3(config.RotationX, config.RotationY, config.RotationZ));
                uid = owner.UID;
            }
            else
            {
                Vector3 pos = Vector3.zero;
                //rot为被攻击者的
                Vector3 rot = Vector3.zero;
                // Body anchors are resolved on the owner. Screen anchors use the points computed
                // in InitBattleEffect. Any other Part value leaves pos and rot at zero, so the
                // effect appears at the world origin.
                switch ((ModelAnchorID)config.Part)
                {
                    case ModelAnchorID.BODY_HEAD:
                    case ModelAnchorID.BODY_LEFT_HAND:
                    case ModelAnchorID.BODY_RIGHT_HAND:
                    case ModelAnchorID.BODY_CENTER:
                    case ModelAnchorID.BODY_LEFT_FOOT:
                    case ModelAnchorID.BODY_RIGHT_FOOT:
                    case ModelAnchorID.BODY_LEFT_LEG:
                    case ModelAnchorID.BODY_RIGHT_LEG:
                    case ModelAnchorID.BODY_FREE_BOTTOM:
                    case ModelAnchorID.BODY_FREE_CENTER:
                    case ModelAnchorID.BODY_FREE_TOP:
                    case ModelAnchorID.BODY_FREE_BIND_BOTTOM:
                        Transform hostTransform = owner.GetAnchorByID(config.Part);
                        // TransformPoint applies the anchor's position, rotation and scale to the
                        // config offset. The result is a world point that stays fixed after this
                        // frame.
                        pos = hostTransform.TransformPoint(new Vector3(config.x, config.y, config.z));
                        rot = hostTransform.rotation.eulerAngles;
                        break;
                    case ModelAnchorID.SCREEN_CENTER:
                        // Screen anchors keep rot at zero, so only the config rotation applies.
                        pos = m_ScreenCenterPosition;
                        break;
                    case ModelAnchorID.SCREEN_CENTER_BOTTOM:
                        pos = m_ScreenCenterBottomPosition;
                        break;
                    case ModelAnchorID.SCREEN_CENTER_TOP:
                        pos = m_ScreenCenterTopPosition;
                        break;
                    case ModelAnchorID.SCREEN_LEFT:
                        pos = m_ScreenLeftPosition;
                        break;
                    case ModelAnchorID.SCREEN_RIGHT:
                        pos = m_ScreenRightPosition;
                        break;
                }

                //设置闪电的起止物体
                CheckLineEffect(TriggerId, owner.UID, tran);

                tran.position = pos;

                tran.rotation = Quaternion.Euler(new Vector3(rot.x + config.RotationX, rot.y + config.RotationY, rot.z + config.RotationZ));
                // World-placed effects are filed under WORLD, so Pause(uid) or Reverse(uid) with
                // the owner's UID will not reach them.
                uid = WORLD;
            }
            //张良·瓮中捉鳖Buff(RevertPassivity)相关： 改变了unit的LocalScale.z会导致effect的transform.LossyScale.z（世界坐标GLOBAL scale）变为负数，与此判断相符。
            if (config.IsReverse)
            {
                // With IsReverse set, the X scale is mirrored when the owner's yaw is 180 degrees
                // or more. For example, yaw 270 gives localScale (-ScaleX, ScaleY, ScaleZ), and
                // yaw 90 keeps ScaleX positive.
                if (owner != null)
                {
                    float y = owner.transform.rotation.eulerAngles.y;
                    if (y >= 180)
                    {
                        tran.localScale = new Vector3(-config.ScaleX, config.ScaleY, config.ScaleZ);
                    }
                    else
                    {
                        tran.localScale = new Vector3(config.ScaleX, config.ScaleY, config.ScaleZ);
                    }

                }
            }
            else
            {
                tran.localScale = new Vector3(config.ScaleX, config.ScaleY, config.ScaleZ);
            }

            // A pooled object may already carry an Effect. In that case the existing component is
            // reused and re-initialised rather than a second one being added.
            Effect effect = tran.gameObject.AddMissingComponent<Effect>();
            // TargetId records the owner even when the effect itself is filed under WORLD.
            effect.TargetId = owner != null ? owner.UID : 0;
            effect.TriggerId = TriggerId;
            effect.Init(config, uid);
            // Registration happens before onEffectLoaded runs, so the callback already sees the
            // effect tracked and can remove it.
            Add(uid, effect);

            if (onEffectLoaded != null)
            {
                onEffectLoaded(effect);
            }
        }
        );
    }

    /// <summary>
    /// The offset is added along world axes and is not rotated by rot. For example, pos (1,0,2)
    /// with config offset (0,1,0) lands at (1,1,2). Scale is not set here, so the object keeps
    /// whatever scale it spawned with, and TargetId and TriggerId are left unset.
    /// </summary>
    public void ShowEffect(EffectEditorConfigItem config, Vector3 pos, Vector3 rot, int TriggerId = 0, OnEffectLoaded onEffectLoaded = null)
    {
        if (config.SoundName != "EmptySound")
        {
            Debuger.Log("当前播放声音：" + config.SoundName);
            GameTools.LoadAudio(config.SoundName, delegate (AudioClip Sound)
            {

                Audio.AudioManager.Instance.PlaySoundEffect(Sound, AudioEnum.SoundChannelType.CHANNEL_SKILL);

            });
        }
        if (config.EffectName.Equals("EmptyEffect") || config.EffectName.Trim().Equals(string.Empty))
            return;

        PoolTool.Spawn(config.EffectName, null, ResType.BattleEffect, delegate (Transform tran)
        {
            tran.position = new Vector3(pos.x + config.x, pos.y + config.y, pos.z + config.z);
            tran.rotation = Quaternion.Euler(new Vector3(rot.x + config.RotationX, rot.y + config.RotationY, rot.z + config.RotationZ));

            Effect effect = tran.gameObject.AddMissingComponent<Effect>();
            effect.Init(config, WORLD);
            Add(WORLD, effect);

            if (onEffectLoaded != null)
            {
                onEffectLoaded(effect);
            }
        }
        );
    }

    /// <summary>
    /// 设置闪电的起止物体
    /// </summary>
    public void CheckLineEffect(int TriggerId, int TargetId, Transform effectTransform)
    {
        // A zero id on either side means there is no pair to link, so any lightning in the prefab
        // keeps its own ends.
        if (TriggerId == 0 || TargetId == 0)
        {
            return;
        }
        // All LightningEffect components under the spawned object are retargeted, not just the
        // first one.
        Component[] components = effectTransform.GetComponentsInChildren(typeof(LightningEffect));
        if (components.Length <= 0)
        {
            return;
        }
        Unit TriggerUnit = UnitManager.GetInstance().GetUnitByUID(TriggerId);
        Unit TargetUnit = UnitManager.GetInstance().GetUnitByUID(TargetId);
        if (TriggerUnit == null || TargetUnit == null)
        {
            return;
        }
        foreach (Component component in components)
        {
            LightningEffect lightningEffect = component as LightningEffect;
            // The line runs from the trigger unit's body centre to the owner's body centre.
            lightningEffect.StartObject = TriggerUnit.GetAnchorByID((int)ModelAnchorID.BODY_CENTER).gameObject;
            lightningEffect.EndObject = (TargetUnit).GetAnchorByID((int)ModelAnchorID.BODY_CENTER).gameObject;
        }
    }

    /// <summary>
    /// Goes through the singleton rather than this instance, which is the same object as long as
    /// only GetInstance has been used.
    /// </summary>
    public void HideEffect(Effect e)
    {
        EffectManager.GetInstance().Remove(e);
    }

    /// <summary>
    /// Passes the direction to every effect filed under uid. An unknown uid does nothing, and WORLD
    /// effects are reached only when WORLD is passed.
    /// </summary>
    public void Reverse(int uid, int direction)
    {
        if (m_Effects.ContainsKey(uid))
        {
            foreach (Effect effect in m_Effects[uid])
            {
                effect.Reverse(direction);
            }
        }
    }

    /// <summary>
    /// Creates the list on first use of a key. The same effect added twice is stored twice.
    /// </summary>
    public void Add(int uid, Effect effect)
    {
        if (m_Effects.ContainsKey(uid))
            m_Effects[uid].Add(effect);
        else
        {
            List<Effect> list = new List<Effect>();
            list.Add(effect);
            m_Effects.Add(uid, list);
        }
        // Effects added while an active skill is being cast are moved to the camera manager's sub
        // layer. Effects that already exist are not moved when that state begins.
        if (BattleApp.Instance.aActiveSkillState == BattleApp.ActiveSkillState.CastActiveSkill)
        {
            BattleCameraManager.GetInstance().Change2SubLayer(effect.transform);
        }
    }

    /// <summary>
    /// Returns the manager's own list, so changes the caller makes to it change what is tracked. An
    /// unknown uid returns null, not an empty list.
    /// </summary>
    public List<Effect> GetEffects(int uid)
    {
        if (m_Effects.ContainsKey(uid))
        {
            return m_Effects[uid];
        }
        return null;
    }

    /// <summary>
    /// Only an effect found under its own m_Uid is destroyed. One that is not tracked is left
    /// untouched. The null assignment below clears only this local parameter.
    /// </summary>
    public void Remove(Effect effect)
    {
        if (m_Effects.ContainsKey(effect.m_Uid))
        {
            if (m_Effects[effect.m_Uid].Contains(effect))
            {
                m_Effects[effect.m_Uid].Remove(effect);
                effect.Destroy();
                effect = null;
            }
        }
    }

    /// <summary>
    /// Pauses every tracked effect under every key, including WORLD.
    /// </summary>
    public void Pause()
    {
        foreach (KeyValuePair<int, List<Effect>> pair in m_Effects)
        {
            List<Effect> effects = pair.Value;
            // The count is read once, so effects removed from this list during the loop would
            // cause an index error.
            for (int i = 0, count = effects.Count; i < count; ++i)
            {
                effects[i].Pause();
            }
        }
    }

    public void Pause(int uid)
    {
        if (m_Effects.ContainsKey(uid))
        {
            List<Effect> effects = m_Effects[uid];
            for (int i = 0, length = effects.Count; i < length; ++i)
            {
                effects[i].Pause();
            }
        }
    }

    public void Resume()
    {
        foreach (KeyValuePair<int, List<Effect>> pair in m_Effects)
        {
            List<Effect> effects = pair.Value;
            for (int i = 0, count = effects.Count; i < count; ++i)
            {
                effects[i].Resume();
            }
        }
    }

    public void Resume(int uid)
    {
        if (m_Effects.ContainsKey(uid))
        {
            List<Effect> effects = m_Effects[uid];
            for (int i = 0, length = effects.Count; i < length; ++i)
            {
                effects[i].Resume();
            }
        }
    }

    #region UI特效播放

    /// <summary>
    /// Called once the pooled object has been placed, initialised and registered, with the Effect
    /// wrapping it.
    /// </summary>
    public delegate void OnEffectLoaded(Effect effect);

    /// <summary>
    ///播放UI的特效
    /// </summary>
    /// <param name="EffectParent">控制layer的父级控件</param>
    /// <param name="EffectName">特效名称</param>
    /// <param name="LastTime">持续时间</param>
    /// <param name="IsLoop">是否循环播放</param>
    /// <param name="x">相对溃烂控件偏移量</param>
    /// <param name="y">同上</param>
    /// <param name="z">
    ///  相对溃烂控件偏移量 z代表层级 -1为在父控件前显示 1为在父控件后显示
    /// </param>
    /// <param name="IsFront">是否放置在父控件之前</param>
    public GameObject PlayUIEffect(GameObject EffectParent, string EffectName, float LastTime, bool IsLoop, float x, float y, float z, bool IsFront = true, object CallBack = null,
                                                            float _ClockedTime = 0, object _TimeCallBack = null, bool StayAtLastFrame = false, bool IsUseDepth = true)
    {
        // Returns null and logs an error when the effect cannot be loaded, so callers must check
        // the result.
        GameObject effectObject = GameTools.LoadUIEffect(EffectName);
        if (effectObject == null)
        {
            Debug.LogError("找不到特效：" + EffectName);
            return null;
        }
        UIEffect uiEffect = effectObject.GetComponent<UIEffect>();
        Vector3 EffectPos = new Vector3(x, y, z);

        if (EffectParent != null)
        {
            effectObject.transform.parent = EffectParent.transform;
            effectObject.transform.localScale = new Vector3(1, 1, 1);
        }
        else
        {
            // Without a parent, the object goes under the first object named "UIRoot". If none
            // exists it stays at the scene root. The scale is reset to 1 in either case.
            GameObject UIRoot = GameObject.Find("UIRoot");
            if (UIRoot != null)
            {
                effectObject.transform.parent = UIRoot.transform;
            }

            effectObject.transform.localScale = new Vector3(1, 1, 1);
        }

        // The position is not set here: x, y and z are handed to UIEffect.Init together with the
        // possibly null parent. The object is not added to m_Effects, so Pause, Resume and Destroy
        // never reach it.
        uiEffect.Init(EffectParent, EffectPos, LastTime, IsLoop, IsFront, CallBack, _ClockedTime, _TimeCallBack, StayAtLastFrame, IsUseDepth);
        return effectObject;
    }
    #endregion
}
