/*
 * The battle HUD, built in code under the battle UI root (BattleApp.m_rootUI, else "UIRoot"):
 *   BattleUi (panel): Countdown, Combo, Hit (the latest number or marker), Tips, WorldBoss labels and one
 *     Avatar_<position> per hero (labels Name, HP, SP, Tips; a tap fires the hero's active skill, holding it shows
 *     the skill's area);
 *   BattleBars (panel): the units' LifeBar and SkillProgressBar objects.
 * ShowBattleResult opens the result screen of the battle's type (BattleApp.BattleModel); for the world boss it first
 * reports the damage and the heroes to the server.
 */
using System.Collections.Generic;
using UnityEngine;

public class BattleUIManager
{
    /// <summary>
    /// Seconds, compared with BattleApp.ComboPassTime in ShowCombo.
    /// </summary>
    private const float COMBO_WINDOW = 5f;

    /// <summary>
    /// Destory sets this back to null, so the next Instance access builds a fresh manager with
    /// empty maps and no HUD objects.
    /// </summary>
    private static BattleUIManager m_Instance;

    private GameObject m_Root;
    private GameObject m_BarRoot;
    private UILabel m_Countdown;
    private UILabel m_Combo;
    private UILabel m_Hit;
    private UILabel m_Tips;
    private UILabel m_WorldBoss;
    /// <summary>
    /// The damage and the power are both cached because each world boss refresh method rewrites the
    /// shared label with both values.
    /// </summary>
    private int m_WorldBossDamage;
    private float m_WorldBossPower;
    private int m_ComboCount;
    private int m_ComboDamage;
    /// <summary>
    /// While set, portrait taps and the skill-area preview are ignored, except for a tap the
    /// tutorial is waiting for.
    /// </summary>
    private bool m_AvatarPaused;
    private Dictionary<int, GameObject> m_Avatars = new Dictionary<int, GameObject>();     // by unit uid
    /// <summary>
    /// The last HP and SP rates per uid are kept even for units without a portrait. CreateAvatar
    /// can then show a value reported before the portrait existed, defaulting to full HP and empty
    /// SP.
    /// </summary>
    private Dictionary<int, float> m_HpRates = new Dictionary<int, float>();
    private Dictionary<int, float> m_SpRates = new Dictionary<int, float>();

    public static BattleUIManager Instance
    {
        get
        {
            if (m_Instance == null)
            {
                m_Instance = new BattleUIManager();
            }
            return m_Instance;
        }
    }

    #region building
    public static GameObject NewChild(Transform parent, string name)
    {
        GameObject go = new GameObject(name);
        if (parent != null)
        {
            // Parenting keeps the world transform, so the local position and scale are reset
            // afterwards to sit the object at the parent's origin at unit scale.
            go.transform.parent = parent;
        }
        go.transform.localPosition = Vector3.zero;
        go.transform.localScale = Vector3.one;
        return go;
    }

    public static UILabel NewLabel(Transform parent, string name)
    {
        return NewChild(parent, name).AddComponent<UILabel>();
    }

    // The HUD objects, made on first need (life bars are asked for before Init).
    private void EnsureRoot()
    {
        if (m_Root != null)
        {
            return;
        }
        // Uses BattleApp's UI root when there is one, else a scene object named "UIRoot". With
        // neither, both HUD objects are created at the scene root.
        Transform parent = BattleApp.Instance != null ? BattleApp.Instance.m_rootUI : null;
        if (parent == null && GameObject.Find("UIRoot") != null)
        {
            parent = GameObject.Find("UIRoot").transform;
        }
        m_Root = NewChild(parent, "BattleUi");
        m_Root.AddComponent<UIPanel>();
        m_Countdown = NewLabel(m_Root.transform, "Countdown");
        m_Combo = NewLabel(m_Root.transform, "Combo");
        m_Hit = NewLabel(m_Root.transform, "Hit");
        m_Tips = NewLabel(m_Root.transform, "Tips");
        m_WorldBoss = NewLabel(m_Root.transform, "WorldBoss");
        // BattleBars is a sibling of BattleUi, not its child, so SetUiVisible hides the HUD labels
        // and portraits but leaves the life and skill bars showing.
        m_BarRoot = NewChild(parent, "BattleBars");
        m_BarRoot.AddComponent<UIPanel>();
    }
    #endregion

    #region set-up and control
    public void Init()
    {
        // Init may follow bar creation that already built the root. EnsureRoot then returns at
        // once, and CreateAvatar skips heroes that already have a portrait.
        EnsureRoot();
        m_AvatarPaused = false;
        m_ComboCount = 0;
        m_ComboDamage = 0;
        foreach (Unit hero in UnitManager.GetInstance().GetInitLeftHeros())
        {
            CreateAvatar(hero);
        }
        if (BattleApp.BattleModel == BattleType.WORLD_BOSS)
        {
            // Shows a damage of 0 with whatever power was last reported.
            RefreshWorldBossDamage(0);
        }
    }

    private void CreateAvatar(Unit hero)
    {
        if (m_Avatars.ContainsKey(hero.UID))
        {
            return;
        }
        GameObject avatar = NewChild(m_Root.transform, "Avatar_" + hero.Stance);
        NewLabel(avatar.transform, "Name").text = hero.AttributeComp.Prop.Config.name;
        NewLabel(avatar.transform, "HP");
        NewLabel(avatar.transform, "SP");
        NewLabel(avatar.transform, "Tips");
        m_Avatars.Add(hero.UID, avatar);
        // The delegates capture the uid, not the unit, and look the hero up again on each event,
        // so a unit UnitManager no longer returns is simply ignored.
        int uid = hero.UID;
        UIEventListener listener = UIEventListener.Get(avatar);
        listener.onClick = delegate(GameObject go) { OnAvatarClick(uid); };
        listener.onPress = delegate(GameObject go, bool pressed) { OnAvatarPress(uid, pressed); };
        float rate;
        // Restores the cached rates, defaulting to full HP and empty SP when none were reported.
        RefreshHP(hero, m_HpRates.TryGetValue(uid, out rate) ? rate : 1f);
        RefreshSP(hero, m_SpRates.TryGetValue(uid, out rate) ? rate : 0f);
    }

    // A tap on a hero's portrait: its active skill, when the battle (or the tutorial step holding it) lets one be cast.
    private void OnAvatarClick(int uid)
    {
        Unit hero = UnitManager.GetInstance().GetUnitByUID(uid);
        bool asked = TutorialManager.Instance != null && TutorialManager.Instance.WaitsForClick(m_Avatars[uid]);
        // && binds tighter than ||, so a pause blocks the tap only when the tutorial is not
        // waiting on this portrait. In every case the battle must be in Combat, allow active
        // skills, and the hero must be living with an active skill.
        if (m_AvatarPaused && !asked || hero == null || BattleApp.Instance == null || !BattleApp.Instance.CanTriggerActiveSkill
            || BattleApp.Instance.aBattleState != BattleApp.BattleState.Combat || hero.StateComp.LifeState != UnitLifeState.Living
            || hero.SkillComp.GetActiveSkill() == null)
        {
            return;
        }
        hero.SkillComp.TriggerActiveSkill();
    }

    private void OnAvatarPress(int uid, bool pressed)
    {
        Unit hero = UnitManager.GetInstance().GetUnitByUID(uid);
        if (hero == null)
        {
            return;
        }
        // Pressing shows the skill's area only outside a pause, for a living hero that has an
        // active skill.
        if (pressed && !m_AvatarPaused && hero.StateComp.LifeState == UnitLifeState.Living && hero.SkillComp.GetActiveSkill() != null)
        {
            hero.ShowAoeArea();
        }
        else if (!pressed && AoeAreaDisplayManager.GetInstance().SkillOwner == hero)
        {
            hero.HideAoeArea();
        }
    }

    public void Destory()
    {
        if (m_Root != null)
        {
            // Both HUD objects are destroyed. The rate maps are not cleared, but they go with this
            // instance once m_Instance is nulled.
            Object.Destroy(m_Root);
        }
        if (m_BarRoot != null)
        {
            Object.Destroy(m_BarRoot);
        }
        m_Avatars.Clear();
        m_Root = null;
        m_BarRoot = null;
        m_Instance = null;
    }

    public void SetUiVisible(bool visible)
    {
        EnsureRoot();
        m_Root.SetActive(visible);
    }

    // The HUD fades in as the fight starts.
    public void ShowAnimation()
    {
        EnsureRoot();
        // The tween component is reused. ResetToBeginning before PlayForward makes every call
        // restart the fade from fully transparent over half a second.
        TweenAlpha tween = m_Root.GetComponent<TweenAlpha>();
        if (tween == null)
        {
            tween = m_Root.AddComponent<TweenAlpha>();
        }
        tween.from = 0f;
        tween.to = 1f;
        tween.duration = 0.5f;
        tween.ResetToBeginning();
        tween.PlayForward();
    }

    public void PauseAvatarUI()
    {
        m_AvatarPaused = true;
        // Also clears any skill-area preview currently showing, since presses are ignored while
        // paused.
        AoeAreaDisplayManager.GetInstance().Hide();
    }

    public void ResumeAvatarUI()
    {
        m_AvatarPaused = false;
    }

    public void RefreshCountdown(int seconds)
    {
        EnsureRoot();
        // Minutes and zero-padded seconds: 90 shows "1:30" and 5 shows "0:05".
        SetText(m_Countdown, string.Format("{0}:{1:00}", seconds / 60, seconds % 60));
    }
    #endregion

    #region bars
    public void CreateLifeBar(Unit unit)
    {
        EnsureRoot();
        // At most one bar per unit, parented to BattleBars. EnsureRoot lets this run before Init.
        if (unit.LifeBar == null)
        {
            unit.LifeBar = LifeBar.Create(unit, m_BarRoot.transform);
        }
    }

    public void CreateSkillProgressBar(Unit unit)
    {
        EnsureRoot();
        if (unit.SkillProgressBar == null)
        {
            unit.SkillProgressBar = SkillProgressBar.Create(unit, m_BarRoot.transform);
        }
    }

    public void RefreshHP(Unit unit, float rate)
    {
        m_HpRates[unit.UID] = rate;
        GameObject avatar;
        if (m_Avatars.TryGetValue(unit.UID, out avatar))
        {
            // Rounds up, so a sliver of life such as 0.004 shows "HP 1%" rather than 0%.
            SetText(avatar, "HP", "HP " + Mathf.CeilToInt(Mathf.Clamp01(rate) * 100f) + "%");
        }
    }

    public void RefreshSP(Unit unit, float rate)
    {
        m_SpRates[unit.UID] = rate;
        GameObject avatar;
        if (m_Avatars.TryGetValue(unit.UID, out avatar))
        {
            // Rounds down, so 0.999 shows "SP 99%" and "ready" appears only once the rate reaches
            // 1.
            SetText(avatar, "SP", rate >= 1f ? "SP ready" : "SP " + Mathf.FloorToInt(Mathf.Clamp01(rate) * 100f) + "%");
        }
    }

    public void RefreshWorldBossDamage(int damage)
    {
        EnsureRoot();
        m_WorldBossDamage = damage;
        // Power is shown as a rounded percentage: 0.756 gives "power 76%".
        SetText(m_WorldBoss, "damage " + m_WorldBossDamage + " power " + Mathf.RoundToInt(m_WorldBossPower * 100f) + "%");
    }

    public void RefreshWorldBossPowerBar(float power)
    {
        EnsureRoot();
        m_WorldBossPower = power;
        SetText(m_WorldBoss, "damage " + m_WorldBossDamage + " power " + Mathf.RoundToInt(m_WorldBossPower * 100f) + "%");
    }
    #endregion

    #region result
    public void ShowBattleResult(bool win)
    {
        string module;
        // The result screen is chosen by battle type, with MAP_STAGE, SKY_ARENA, LABBER_ARENA and
        // others each having their own. Types without a case use the statistics or lose screen.
        switch (BattleApp.BattleModel)
        {
            case BattleType.MAP_STAGE:
                module = win ? ModulesLibs.NEWSTAGE_WIN : ModulesLibs.MAP_STAGE_LOSE;     // MapStageWinMediator, MapStageLoseMediator
                break;
            case BattleType.WORLD_BOSS:
                // The world boss reports its result before opening its end screen. It opens the
                // same module whether the battle was won or lost.
                ReportWorldBoss();
                module = ModulesLibs.WORLD_BOSS_WAR_END;
                break;
            case BattleType.SKY_ARENA:
                module = win ? ModulesLibs.SKY_ARENA_WIN : ModulesLibs.SKY_ARENA_LOSE;
                break;
            case BattleType.TOWER:
                module = win ? ModulesLibs.TOWER_BATTLE_WIN : ModulesLibs.BATTLE_LOSE;
                break;
            case BattleType.LABBER_ARENA:
                module = win ? ModulesLibs.ARENA_BATTLE_WIN : ModulesLibs.ARENA_BATTLE_LOSE;
                break;
            case BattleType.FRIEND:
                module = win ? ModulesLibs.FRIEND_FIGHT_WIN : ModulesLibs.BATTLE_LOSE;
                break;
            default:
                module = win ? ModulesLibs.BATTLE_STATI : ModulesLibs.BATTLE_LOSE;
                break;
        }
        // The portraits are locked and the HUD hidden before the result module is shown with the
        // win flag.
        PauseAvatarUI();
        SetUiVisible(false);
        UIManager.GetInstance().SendNotification(module, UIManager.SHOW_VIEW, win, 0f);
    }

    // World boss: the damage the boss took and the heroes that fought (packet 37).
    private void ReportWorldBoss()
    {
        int damage = 0;
        foreach (StatisticalData data in BattleStatisticalManager.GetInstance().GetDatasBySide(UnitSideType.Right))
        {
            // Each side's received damage is truncated before it is added. For example, 10.7 and
            // 5.6 give 10 + 5 = 15.
            damage += (int)data.ReceiveDamage;
        }
        List<StatisticalData> heroes = new List<StatisticalData>();
        foreach (StatisticalData data in BattleStatisticalManager.GetInstance().GetDatasBySide(UnitSideType.Left))
        {
            UnitPropData prop = UnitManager.GetInstance().GetData(data.Uid);
            // Only left-side statistics whose unit is still known to UnitManager as a Hero are
            // sent.
            if (prop != null && prop.Type == UnitType.Hero)
            {
                heroes.Add(data);
            }
        }
        WorldBossModel.GetInstance().WorldBossFight(damage, heroes.Count, heroes);
    }
    #endregion

    #region numbers and markers
    public void ShowDamage(int value, Vector3 pos, UnitSideType attackerSide)
    {
        ShowHit("-" + value);
    }

    public void ShowCrit(int value, Vector3 pos, bool isActiveSkill, UnitSideType attackerSide)
    {
        ShowHit((isActiveSkill ? "skill crit -" : "crit -") + value);
    }

    public void ShowCrue(int value, Vector3 pos, bool isBuff)
    {
        ShowHit("+" + value);
    }

    public void ShowReflect(int value, Vector3 pos, UnitSideType attackerSide)
    {
        ShowHit("reflect -" + value);
    }

    // Damage of the heroes' active skills within COMBO_WINDOW seconds adds up as one combo.
    public void ShowCombo(int value)
    {
        EnsureRoot();
        BattleApp app = BattleApp.Instance;
        // Continues the combo only if the previous combo hit came within COMBO_WINDOW. With hits
        // of 800 then 500 taken 3 seconds apart, the label reads "2 hits 1300". A gap of 5 seconds
        // or more restarts the count at 1.
        if (app != null && app.IsCombo && app.ComboPassTime < COMBO_WINDOW)
        {
            m_ComboCount++;
            m_ComboDamage += value;
        }
        else
        {
            m_ComboCount = 1;
            m_ComboDamage = value;
        }
        if (app != null)
        {
            app.IsCombo = true;
            // Zeroes the elapsed time that the next call compares, so each hit reopens the window.
            app.ComboPassTime = 0f;
        }
        SetText(m_Combo, m_ComboCount + " hits " + m_ComboDamage);
    }

    public void ShowCommonTextEffect(Vector3 pos, string effectName)
    {
        ShowHit(effectName);
    }

    public void ShowDodge(Vector3 pos)
    {
        ShowHit("dodge");
    }

    public void ShowImmune(Vector3 pos)
    {
        ShowHit("immune");
    }

    public void ShowKO(Vector3 pos)
    {
        ShowHit("KO");
    }

    public void ShowFuKong()
    {
        ShowHit("launch");
    }

    public void ShowAssimilate(Vector3 pos)
    {
        ShowHit("absorb");
    }

    public void ShowAvatarDeathEffect(int uid)
    {
        GameObject avatar;
        if (m_Avatars.TryGetValue(uid, out avatar))
        {
            SetText(avatar, "HP", "dead");
            // Only the labels change. The cached SP rate is kept.
            SetText(avatar, "SP", string.Empty);
        }
    }

    public void ShowSPAddEffect(int uid, float rate)
    {
        GameObject avatar;
        if (m_Avatars.TryGetValue(uid, out avatar))
        {
            // Unlike RefreshSP, the rate is cached only when the hero has a portrait.
            m_SpRates[uid] = rate;
            SetText(avatar, "SP", rate >= 1f ? "SP ready" : "SP " + Mathf.FloorToInt(Mathf.Clamp01(rate) * 100f) + "% up");
        }
    }

    private void ShowHit(string text)
    {
        EnsureRoot();
        // Every number and marker shares the one Hit label, so each call replaces the previous
        // text.
        SetText(m_Hit, text);
    }
    #endregion

    #region tips
    // Tip states of the portrait tips table (AvatarTipsItem.State).
    public const int TIPS_SKILL_BROKE = 1;
    public const int TIPS_SKILL_CDING = 2;
    public const int TIPS_BE_CONTROLLED = 3;
    public const int TIPS_DEAD = 4;
    public const int TIPS_MISSING_TARGET = 5;
    public const int TIPS_TARGET_DEAD = 6;

    public void ShowTipsWhenActiveSkillBeBroke(UnitPropData prop)
    {
        ShowTips(prop, TIPS_SKILL_BROKE, "skill broken");
    }

    public void ShowTipsWhenActiveSkillCDing(UnitPropData prop)
    {
        ShowTips(prop, TIPS_SKILL_CDING, "skill not ready");
    }

    public void ShowTipsWhenBeControlled(UnitPropData prop)
    {
        ShowTips(prop, TIPS_BE_CONTROLLED, "controlled");
    }

    public void ShowTipsWhenDead(UnitPropData prop)
    {
        ShowTips(prop, TIPS_DEAD, "down");
    }

    public void ShowTipsWhenMissingTarget(UnitPropData prop)
    {
        ShowTips(prop, TIPS_MISSING_TARGET, "no target");
    }

    public void ShowTipsWhenTargetDead(UnitPropData prop)
    {
        ShowTips(prop, TIPS_TARGET_DEAD, "target down");
    }

    // The text of the portrait tips table when it has one for this character (or its profession), else the plain one.
    private void ShowTips(UnitPropData prop, int state, string plain)
    {
        EnsureRoot();
        // A hero's card id is used when there is one, else the config id, with the profession as
        // the fallback key.
        int roleId = prop.CardInfo != null ? prop.CardInfo.CardId : prop.Config.id;
        int typeId = (int)prop.Config.profession;
        string text = plain;
        if (HasTips(roleId, typeId, state))
        {
            text = BattleUIModel.GetInstance().GetAvatarTips(roleId, typeId, state);
        }
        GameObject avatar;
        if (m_Avatars.TryGetValue(prop.Uid, out avatar))
        {
            // The tip goes on the hero's portrait when it has one, and always on the shared Tips
            // label with the unit's name in front.
            SetText(avatar, "Tips", text);
        }
        SetText(m_Tips, prop.Config.name + ": " + text);
    }

    private static bool HasTips(int roleId, int typeId, int state)
    {
        LuaDictionary rows = GameData.Instance.AvatarTipsDictionary;
        bool roleHasRows = false;
        bool found = false;
        foreach (object value in rows.Values)
        {
            AvatarTipsItem row = value as AvatarTipsItem;
            if (row != null && row.RoleId == roleId)
            {
                roleHasRows = true;
                // A row counts only if its TextId exists in the text library.
                found |= row.State == state && GameData.Instance.TextLibDictionary.ContainsKey(row.TextId);
            }
        }
        // If the role has any rows at all, only those rows decide. A role whose rows cover state 1
        // but not state 2 gets the plain text for state 2, even when its profession has a state 2
        // row.
        if (roleHasRows)
        {
            return found;
        }
        foreach (object value in rows.Values)
        {
            AvatarTipsItem row = value as AvatarTipsItem;
            if (row != null && row.RoleId == typeId && row.State == state && GameData.Instance.TextLibDictionary.ContainsKey(row.TextId))
            {
                return true;
            }
        }
        return false;
    }
    #endregion

    private static void SetText(GameObject parent, string child, string text)
    {
        // A parent without the named child is ignored.
        Transform t = parent.transform.Find(child);
        if (t != null)
        {
            SetText(t.GetComponent<UILabel>(), text);
        }
    }

    private static void SetText(UILabel label, string text)
    {
        // A null label is skipped, and the text is assigned only when it differs.
        if (label != null && label.text != text)
        {
            label.text = text;
        }
    }
}
