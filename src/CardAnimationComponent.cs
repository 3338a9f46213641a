/*
 * Plays a card model's idle animations and spawns its effects. After StartPlay, Update loops idle0
 * for ten full cycles, plays idle2 once, then returns to idle0, and repeats. Each switch into
 * idle2, whether from Update or from ForcePlayIdle2, loads the first step of the card's
 * skill-editor entry into a pending list. UpdateEffect then spawns each pending effect at its
 * anchor once idle2's time passes the item's delay. Start must run before playback, because it
 * fills the anchors and the card-to-skill table.
 */
using UnityEngine;
using System.Collections.Generic;

public class CardAnimationComponent  : MonoBehaviour {
    /// <summary>
    /// Number of idle0 cycles played before switching to idle2. CurPlayIdle0Num starts at 1 and
    /// rises after each cycle, so the switch fires when the count reaches 11, which is after ten
    /// cycles.
    /// </summary>
    private int IDLE0_PLAY_COUNT = 10;

    private string IDLE0 = "idle0";
    private string IDLE2 = "idle2";

    public Dictionary<string, Transform> m_Anchors;

    public Animation MainAnimation;

    private int CurPlayIdle0Num;

    /// <summary>
    /// Effects still waiting for their delay in the current idle2 pass. PlayEffect refills this
    /// list and UpdateEffect drains it.
    /// </summary>
    private List<EffectEditorConfigItem> EffectEditorList = new List<EffectEditorConfigItem> ();

    public bool IsStartPlay;

    /// <summary>
    /// Null right after StartPlay, which makes the next Update start over from idle0.
    /// </summary>
    private AnimationState CurState;

    private int CardId;

    /// <summary>
    /// Maps a card id to a skill-editor id. A value of 0 gives the card no idle2 effect, and
    /// unlisted cards get none either.
    /// </summary>
    private Dictionary<int, int> EffectDic;

    private List<ModelEffect> EffectList;

    private SkillEditorProtocol SkillInfo;

    private GameObject ParentPanel;
    void Start () {
        MainAnimation = transform.GetComponentInChildren<UnityEngine.Animation> ();

        EffectList = new List<ModelEffect> ();

        EffectDic = new Dictionary<int, int> ();
        EffectDic.Add (1001, 50010);
        EffectDic.Add (1002, 50019);
        EffectDic.Add (1003, 50006);
        EffectDic.Add (1004, 0);
        EffectDic.Add (1005, 0);
        EffectDic.Add (1006, 50004);
        EffectDic.Add (1007, 0);
        EffectDic.Add (1008, 0);
        EffectDic.Add (1009, 50001);
        EffectDic.Add (1010, 0);
        EffectDic.Add (1011, 50023);
        EffectDic.Add (1012, 50017);
        EffectDic.Add (1013, 50016);
        EffectDic.Add (1014, 50028);
        EffectDic.Add (1015, 50008);
        EffectDic.Add (1016, 0);
        EffectDic.Add (1017, 50012);
        EffectDic.Add (1018, 0);
        EffectDic.Add (1019, 0);
        EffectDic.Add (1020, 0);
        EffectDic.Add (1021, 50002);
        EffectDic.Add (1022, 0);
        EffectDic.Add (1023, 50021);
        EffectDic.Add (1024, 50027);
        EffectDic.Add (1025, 0);
        EffectDic.Add (1026, 50020);
        EffectDic.Add (1027, 0);
        EffectDic.Add (1028, 0);
        EffectDic.Add (1029, 50009);
        EffectDic.Add (1030, 50025);
        EffectDic.Add (1031, 50022);
        EffectDic.Add (1032, 0);
        EffectDic.Add (1033, 0);
        m_Anchors = AssistTool.FindModelAnchors(transform);
    }

    void Update () {
        if (IsStartPlay) {
            if (CurState == null) {
                CurState = MainAnimation [IDLE0];
                CurState.wrapMode = WrapMode.Loop;
                MainAnimation.CrossFade (IDLE0);
                CurPlayIdle0Num = 1;
            }
            // With Loop wrap mode the state's time keeps growing past its length, so each finished
            // idle0 cycle is rewound by hand and counted here.
            if (CurState.name == IDLE0 && CurPlayIdle0Num <= IDLE0_PLAY_COUNT && CurState.time >= CurState.length) {
                CurState.time = 0;
                CurPlayIdle0Num++;
            } else if (CurState.name == IDLE0 && CurPlayIdle0Num > IDLE0_PLAY_COUNT) {
                //IDLE0播放10次后播放IDLE2
                CurState = MainAnimation [IDLE2];
                CurState.time = 0;
                CurState.wrapMode = WrapMode.Loop;
                // A fade length of 0 switches clips at once, so the queued effect delays are
                // measured from idle2's time starting at 0.
                MainAnimation.CrossFade (IDLE2, 0);
                PlayEffect ();
            } else if (CurState.name == IDLE2 && CurState.time >= CurState.length) {
                //在IDLE2播放结束后播放IDLE0
                CurState = MainAnimation [IDLE0];
                CurState.wrapMode = WrapMode.Loop;
                MainAnimation.CrossFade (IDLE0, 0);
                CurPlayIdle0Num = 1;
            }
           
            // Runs on every playing frame, so a queued effect appears on the first frame where the
            // current state's time reaches its delay.
            UpdateEffect ();
        }
    }

    /// <summary>
    /// Rebuilds the pending list from the first step of the card's skill entry, so ConfigList must
    /// hold at least one step. Cards that are unlisted or mapped to 0 leave the list empty.
    /// </summary>
    void PlayEffect () {
        EffectEditorList.Clear ();
        if (!EffectDic.ContainsKey (CardId)) {
            return;
        }
        if (SkillInfo == null) {
            int skillid = EffectDic [CardId];
            if (skillid != 0) {
                SkillInfo = GameData.Instance.SkillEditorDictionary [skillid];
            }
        }

        if (SkillInfo != null) {
            List<SkillStepItem> _StepList = SkillInfo.ConfigList;
            List<EffectEditorConfigItem> _StepFrameList = _StepList [0].EffectList;
            //遍历，往EffectEditorList添值
            foreach (var item in _StepFrameList) {
                EffectEditorList.Add (item);
            }
        }
    }

    /// <summary>
    /// Due items are collected first and removed after the loop, because a List cannot be changed
    /// while foreach runs over it. A due item leaves the pending list even when ShowEffect returns
    /// null, so it never spawns twice.
    /// </summary>
    void UpdateEffect () {
        List<EffectEditorConfigItem> DeleteItemList = new List<EffectEditorConfigItem> ();
        foreach (var item in EffectEditorList) {

            if (CurState.time >= item.DelayTime) {
                ModelEffect effect = ShowEffect (item);
                if (effect != null) {
                    EffectList.Add (effect);
                }
                DeleteItemList.Add (item);
            }
        }
        if (DeleteItemList.Count > 0) {
            foreach (var item in DeleteItemList) {
                EffectEditorList.Remove (item);
            }
        }
    }

    /// <summary>
    /// Needs CurState to be set, which happens only after one Update since StartPlay. When idle2 is
    /// already playing the call returns early, so its effects are not queued twice.
    /// </summary>
    public void ForcePlayIdle2 () {
        if (CurState.name == IDLE2) {
            return;
        }
        CurState = MainAnimation [IDLE2];
        CurState.time = 0;
        CurState.wrapMode = WrapMode.Loop;
        MainAnimation.CrossFade (IDLE2, 0);
        PlayEffect ();
    }

    public void StartPlay (int _CardId, GameObject Parent) {
        CardId = _CardId;
        IsStartPlay = true;
        CurState = null;
        SkillInfo = null;
        ParentPanel = Parent;
    }

    public void EndPlay () {
        IsStartPlay = false;
        EffectEditorList.Clear ();
        RemoveEffect ();
    }

    /// <summary>
    /// Turns the numeric part id into an anchor name through SwitchUtil and resolves it by name.
    /// </summary>
    public Transform GetAnchorByID (int id) {
        return GetAnchorByName (SwitchUtil.AnchorID2String (id));
    }

    /// <summary>
    /// Searches m_Anchors in order and returns this object's own transform when no name matches, so
    /// an effect always gets a parent.
    /// </summary>
    public Transform GetAnchorByName (string name) {
        Transform Result = transform;
        foreach (var item in m_Anchors) {
            if (item.Key == name) {
                Result = item.Value;
                break;
            }
        }

        return Result;
    }

    /// <summary>
    /// Parents the loaded effect to the configured anchor and applies the local offset, rotation
    /// and scale. The X rotation always gets an extra 25 degrees.
    /// </summary>
    public ModelEffect ShowEffect (EffectEditorConfigItem config) {
        Transform parent = GetAnchorByID (config.Part);

        Transform effectTransform = GameTools.LoadBattleEffect (config.EffectName).transform;

        effectTransform.parent = parent;
        effectTransform.localPosition = new Vector3 (config.x, config.y, config.z);
        effectTransform.localRotation = Quaternion.Euler (new Vector3 (config.RotationX + 25, config.RotationY, config.RotationZ));
        // Area type 2 recomputes the world placement from the anchor. For example, an unrotated,
        // unscaled anchor at world (0,1,0) with offset (0,0.5,0) puts the effect at (0,1.5,0). The
        // rotation becomes the anchor's world angles plus the config angles, with 25 more on X.
        if (config.ShowAreaType == 2) {
            Vector3 pos = Vector3.zero;
            Vector3 angles = Vector3.zero;
            switch ((ModelAnchorID)config.Part) {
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
                Transform AnchorTransform = GetAnchorByID (config.Part);
                pos = AnchorTransform.TransformPoint (new Vector3 (config.x, config.y, config.z));
                angles = AnchorTransform.rotation.eulerAngles;
                break;
            }
            effectTransform.position = pos;
            effectTransform.rotation = Quaternion.Euler (new Vector3 (angles.x + config.RotationX + 25, angles.y + config.RotationY, angles.z + config.RotationZ));
        }
        effectTransform.localScale = new Vector3 (config.ScaleX, config.ScaleY, config.ScaleZ);
        // AddMissingComponent reuses a ModelEffect that is already on the loaded object instead of
        // adding a second one.
        ModelEffect effect = NGUITools.AddMissingComponent<ModelEffect> (effectTransform.gameObject);
        effect.Init (config, ParentPanel);
        return effect;
    }

    /// <summary>
    /// Destroys every spawned effect, skipping null ones. It then passes this model to CacheManager
    /// under CACHE_MODEL and drops the panel reference, which StartPlay must set again before
    /// effects spawn.
    /// </summary>
    public void RemoveEffect () {
        foreach (var item in EffectList) {
            if (item != null) {
                item.Destroy ();
            }
        }
        EffectList.Clear ();
        CacheManager.Instance.SaveCache (CacheType.CACHE_MODEL, gameObject);
        ParentPanel = null;
    }
}
