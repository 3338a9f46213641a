/*
 * Builds a unit's skills from its card skill data and drives when they fire during battle. Born
 * builds them, sorting each skill into the auto-trigger, passive-trigger, normal-attack, counter
 * or active-skill slot, and m_AllSkills holds every skill built. Update advances every skill's
 * cooldown and counts time toward the next attack round. FixedUpdate then runs the auto-trigger
 * check inside that round and falls back to the AI when nothing fires. CurCheckTiming carries the
 * round's progress from one check to the next until ExitAttackRound resets it. Awake must run
 * before Born; Destroy removes the global "dead" listener that Born adds.
 */
using System.Collections.Generic;
using UnityEngine;
using EnumLibrary;

/// <summary>
/// 技能组件
/// </summary>
public class UnitSkillComponent : MonoBehaviour
{
    /// <summary>
    /// 是否暂停
    /// </summary>
    public bool m_IsPause;
    /// <summary>
    /// 自身引用
    /// </summary>
    private Unit m_Self;

    /// <summary>
    /// 是否已经停止活动
    /// </summary>
    private bool m_IsStop;

    /// <summary>
    /// 所有的技能
    /// </summary>
    private List<BaseSkill> m_AllSkills;
    /// <summary>
    /// 自动触发的技能列表 （技能自动触发）
    /// </summary>
    private List<BaseSkill> m_AutoTriggerSkills;
    /// <summary>
    /// 被动触发的技能列表 （交由外部触发）
    /// </summary>
    private List<BaseSkill> m_PassiveTriggerSkills;
    /// <summary>
    /// 普通攻击技能列表
    /// </summary>
    private List<BaseSkill> m_NorAtkSkills;
    /// <summary>
    /// 主动技能（大招）
    /// </summary>
    private ActiveSkill m_ActiveSkill;
    /// <summary>
    /// 反击技能
    /// </summary>
    private BaseSkill m_CounterSkill;

    /// <summary>
    /// Seconds counted since the last attack round ended. Born seeds it with the full attack
    /// interval, so the first round is not held back by a whole interval.
    /// </summary>
    public float m_AttackPassCD;
 
    /// <summary>
    /// Randomized length of the wait before the next round, set by EnterAttackRound.
    /// </summary>
    public float m_CurAttackInterval;
    /// <summary>
    /// True from EnterAttackRound until ExitAttackRound; FixedUpdate only runs skill checks while
    /// it is set.
    /// </summary>
    public bool m_IsAttackRound;
    /// <summary>
    /// Backing field for CurCheckTiming, which records how far the current attack round has
    /// stepped.
    /// </summary>
    public SkillCheckTimingType m_CurCheckTiming;

    /// <summary>
    /// Working references reused by the check and scan loops below, in place of locals.
    /// </summary>
    private BaseSkill m_SkillOnCheckAuto;
    private BaseSkill m_SkillOnCheckPassive;
    private BaseSkill m_SkillOnHaveRevive;
    private BaseSkill m_SkillOnHaveLast;

    /// <summary>
    /// Only CheckAutoTriggerSkill takes this lock.
    /// </summary>
    private object m_Locker = new object();

    /// <summary>
    /// 当前技能触发时机状态
    /// </summary>
    public SkillCheckTimingType CurCheckTiming
    {
        get
        {
            return m_CurCheckTiming;
        }
        set
        {
            m_CurCheckTiming = value;
        }
    }

    /// <summary>
    /// 普通攻击技能列表
    /// </summary>
    public List<BaseSkill> NorAtkSkills
    {
        get
        {
            return m_NorAtkSkills;
        }
    }

    /// <summary>
    /// 通过技能类型获取指定技能列表
    /// </summary>
    public List<BaseSkill> GetSkillsByType(SkillType type)
    {
        // Filters on each skill's own Config.type and returns a new list, so callers can change it
        // freely.
        List<BaseSkill> templist = new List<BaseSkill>();

        int count = m_AllSkills.Count;
        for (int i = 0; i < count; i++)
        {
            if (m_AllSkills[i].Config.type == type)
            { 
                templist.Add(m_AllSkills[i]);
            }
        }

        return templist;
    }

    public void Destroy()
    {

        // The sub-lists are emptied first; each skill is then destroyed once through m_AllSkills,
        // which holds every skill built.
        m_AutoTriggerSkills.Clear();
        m_AutoTriggerSkills = null;
        m_PassiveTriggerSkills.Clear();
        m_PassiveTriggerSkills = null;
        m_NorAtkSkills.Clear();
        m_NorAtkSkills = null;

        int count = m_AllSkills.Count;
        for (int i = 0; i < count; i++)
        {
            m_AllSkills[i].Destroy();
        }

        m_AllSkills.Clear();
        m_AllSkills = null;



        // Must be undone here, because Born registered this handler with the global event manager.
        LEventManager.GetInstance().RemoveEventListener("dead", EventHandler);

        m_Self = null;
        m_ActiveSkill = null;
        m_CounterSkill = null;

        // Removes the component itself after the skills and references are released.
        UnityEngine.Object.Destroy(this);
    }

    private void Awake()
    {
        // Stays disabled, so Update and FixedUpdate do not run until Born has built the skills.
        enabled = false;

        m_Self = GetComponent<Unit>();

        m_AllSkills = new List<BaseSkill>();
        m_AutoTriggerSkills = new List<BaseSkill>();
        m_PassiveTriggerSkills = new List<BaseSkill>();
        m_NorAtkSkills = new List<BaseSkill>();

        m_AllSkills = new List<BaseSkill>();
        // Attack rounds always begin at the Normal timing.
        CurCheckTiming = SkillCheckTimingType.Normal;

    }

    public void Born()
    {
        enabled = true;

        CreateSkills();

        // Starting at the full interval means the first eligible frame can open an attack round at
        // once.
        m_AttackPassCD = m_Self.AttributeComp.Prop.GetRealProp(UnitPropType.ATK_INTERVAL);

        // Every unit's component hears every death, and EventHandler filters by side.
        LEventManager.GetInstance().AddEventListener("dead", EventHandler);
    }


    public void EventHandler(LEvent e)
    {
        switch (e.EventType)
        {
            case "dead":
                // Looks up the dead unit by TriggerUid. WhenTeammateDead passive skills fire only
                // when its initial side matches this unit's initial side.
                UnitPropData datadead = UnitManager.GetInstance().GetData((e as UnitEvent).TriggerUid);
                if (m_Self!=null && datadead.InitSide == m_Self.AttributeComp.Prop.InitSide)
                {
                    CheckPassiveTriggerSkill(SkillTriggerType.WhenTeammateDead);
                }
                break;
        }
    }

    public void EdgeDead()
    {
        // Only pauses, so Resume can restart the skill loop later.
        Pause();
    }

    public void Stop()
    {
        // Unlike Pause, nothing in this component clears m_IsStop, so Update and FixedUpdate stay
        // halted.
        m_IsStop = true;
    }

    public void Pause()
    {
        m_IsPause = true;
    }
    public void Resume()
    {
        m_IsPause = false;
    }

    /// <summary>
    /// 组装主动技、被动技能
    /// </summary>
    private void CreateSkills()
    {
        Debuger.Log("开始构建技能：" + m_Self.name);

        List<CardSkillInfo> cardSkillInfos = m_Self.AttributeComp.Prop.CardInfo.CardSkillInfo;

        int count = cardSkillInfos.Count;

        BaseSkill skill = null;

        SkillConfig config = null;

        for (int i = 0; i < count; i++)
        {
            // A card skill is built when it is active, or for every skill when
            // GameApp.IsUnlockSkill is set.
            if (cardSkillInfos[i].IsActive || GameApp.IsUnlockSkill)
            {
                config = SkillConfig.GetSkillConfig(cardSkillInfos[i].SkillId, cardSkillInfos[i].SkillLevel);

                if (BattleApp.BattleModel == BattleType.SKY_ARENA || BattleApp.BattleModel == BattleType.LABBER_ARENA)
                {
                    // In the two arena modes, a right-side unit's active skill is rewritten to
                    // replace its normal attack and fire automatically instead of being cast by
                    // hand.
                    if (config.type == SkillType.SKILL_ACTIVE && m_Self.AttributeComp.Prop.InitSide == UnitSideType.Right)
                    {
                        config.skillTriggerTimingType = SkillCheckTimingType.ReplaceNormalAttack;
                        config.triggerType = SkillTriggerType.WhenSkillActived;
                    }
                }

                // The branch is chosen from SkillConfig.dic by skill id, not from the config
                // returned above.
                switch (SkillConfig.dic[cardSkillInfos[i].SkillId].type)
                {
                    case SkillType.SKILL_ACTIVE:

                        m_ActiveSkill = new ActiveSkill(config, m_Self);
                        AddSkill(m_ActiveSkill);

                        // Special case for one fight stage id and the left side, which changes the
                        // active skill's cooldown rate.
                        if (NewMapStageModel.GetInstance().FightStageId == 1002 && m_Self.AttributeComp.Prop.InitSide == UnitSideType.Left)
                        {
                            m_ActiveSkill.ChangeCdRate(3.0f);
                        }
                        

                        m_AllSkills.Add(m_ActiveSkill);

                        break;
                    case SkillType.SKILL_NORMAL:
                    case SkillType.SKILL_GENIUS:
                        skill = new NormalSkill(config, m_Self);
                        AddSkill(skill);

                        m_AllSkills.Add(skill);
                        break;
                    // Normal attacks go only into m_NorAtkSkills; AutoTriggerSkillCheck picks from
                    // that list at random rather than through the trigger lists.
                    case SkillType.SKILL_NORMAL_ATTACK:
                        skill = new NormalSkill(config, m_Self);
                        m_NorAtkSkills.Add(skill);

                        m_AllSkills.Add(skill);
                        Debuger.Log("增加普攻 => name:" + skill.Config.name + " , id：" + skill.Config.id);
                        break;
                    // Only one counter skill is kept; if a card has several, the last one built
                    // wins.
                    case SkillType.STATE_FALLATTACK:
                        m_CounterSkill = new NormalSkill(config, m_Self);

                        m_AllSkills.Add(m_CounterSkill);

                        Debuger.Log("增加反击 => name:" + m_CounterSkill.Config.name + " , id：" + m_CounterSkill.Config.id);
                        break;
                    // Additional skills go only into m_AllSkills. They still get cooldown updates,
                    // growth setup and lookup by id, but nothing in this component triggers them.
                    case SkillType.SKILL_ADDITIONAL:
                        BaseSkill addFollow = new NormalSkill(config, m_Self);
                        m_AllSkills.Add(addFollow);
                        Debuger.Log("增加附加技能  name:" + config.name + " , id：" + config.id);
                        break;
                }
            }
        }

        //初始化技能成长属性
        InitSkillGrow();

        // Runs after growth setup, and only adds effects for left-side heroes.
        GrowExtraSkill();

        // Both trigger lists are checked in list order, so sorting here sets which skill gets the
        // first chance to fire.
        m_AutoTriggerSkills.Sort(SortByPriority);
        m_PassiveTriggerSkills.Sort(SortByPriority);

        Debuger.Log("构建技能完成：" + m_Self.name);
    }

    private void GrowExtraSkill()
    {
        if (m_Self.AttributeComp.Prop.Side == UnitSideType.Left)
        {
            if (m_Self.AttributeComp.Prop.Config.type == UnitType.Hero)
            {
                // CardInfo.Position is used as a 1-based index; for example, position 1 reads
                // PositionToAttach[0].
                int attachCommand = Leader.Instance.PositionToAttach[m_Self.AttributeComp.Prop.CardInfo.Position - 1];
                List<BaseCommand> baseCommands = CommandLibrary.GetIntance().GetCommand(attachCommand);
                List<Unit> targetList = new List<Unit>();
                targetList.Add(m_Self);
                foreach (BaseCommand cmd in baseCommands)
                {
                    // Only commands whose TriggerType is 1 run here, each with this unit as the
                    // sole target.
                    if (cmd.OPerationData.TriggerType == 1)
                    {
                        cmd.ExcuteCMD( m_Self.AttributeComp.Prop,targetList);
                    }
                }
            }
        }

    }

    private void AddSkill(BaseSkill skill)
    {
        // Places a skill by its trigger timing. Any timing not listed, such as Normal, puts it in
        // neither trigger list, although callers still keep it in m_AllSkills.
        switch (skill.Config.skillTriggerTimingType)
        {
            case SkillCheckTimingType.BeforeNormalAttack:
            case SkillCheckTimingType.ReplaceNormalAttack:
            case SkillCheckTimingType.AfterNormalAttack:
                Debuger.Log("增加自动触发技能 => name:" + skill.Config.name + " , id：" + skill.Config.id);
                m_AutoTriggerSkills.Add(skill);
                break;
            case SkillCheckTimingType.PassiveTrigger:
                Debuger.Log("增加被动触发技能 => name:" + skill.Config.name + " , id：" + skill.Config.id);
                m_PassiveTriggerSkills.Add(skill);
                break;
        }
        
    }


    /// <summary>
    /// 将主动技能改为自动触发
    /// </summary>
    public void ChangeActiveSKill2AutoTrigger()
    {
        // The active skill is appended without re-sorting, so it is checked after any
        // ReplaceNormalAttack skills already in the list.
        if (!m_AutoTriggerSkills.Contains(m_ActiveSkill))
        {
            m_ActiveSkill.Config.skillTriggerTimingType = SkillCheckTimingType.ReplaceNormalAttack;
            m_AutoTriggerSkills.Add(m_ActiveSkill);
        }
    }

    public void ChangeActiveSkill2ManualTrigger()
    {
        if (m_AutoTriggerSkills.Contains(m_ActiveSkill))
        {
            // Removing the skill from the auto list is what stops CheckAutoTriggerSkill from
            // firing it. It is not added to m_PassiveTriggerSkills here, so TriggerActiveSkill
            // becomes its firing path in this component.
            m_ActiveSkill.Config.skillTriggerTimingType = SkillCheckTimingType.PassiveTrigger;
            m_AutoTriggerSkills.Remove(m_ActiveSkill);
        }
    }

    public BaseSkill GetSkillById(int id)
    {
        int count = m_AllSkills.Count;
        for (int i = 0; i < count; i++)
        {
            // Returns the first skill with a matching config id, or logs an error and returns
            // null.
            if (m_AllSkills[i].Config.id == id)
            {
                return m_AllSkills[i];
            }
        }
        Debug.LogError("找到不技能：" + id);
        return null;
    }

    /// <summary>
    /// 初始化技能成长属性
    /// </summary>
    private void InitSkillGrow()
    {
        int count = m_AllSkills.Count;
        for (int i = 0; i < count; i++)
        {
            // Growth is set up on every built skill's config, including normal attacks, counters
            // and additional skills.
            m_AllSkills[i].Config.InitSkillGrow(m_Self);
        }
    }

    private int SortByPriority(BaseSkill skill1, BaseSkill skill2)
    {
        // Sorts by descending priority; for example, priority 5 comes before 3. List.Sort is not
        // stable, so skills with equal priority may end up in any order.
        if (skill1.Config.priority > skill2.Config.priority)
        {
            return -1;
        }
        else if (skill1.Config.priority < skill2.Config.priority)
        {
            return 1;
        }
        return 0;
    }


    protected void Update()
    {
        if (m_IsPause || m_IsStop)
        {
            return;
        }




        // Cooldowns advance before the attack timer, and both stop while paused or stopped.
        SkillCdCalculate();

        AttackTimingCalculate();
    }

/// <summary>
/// 攻击回合内检测自动触发技能
/// </summary>
    private void FixedUpdate()
    {
        if (m_IsPause || m_IsStop)
        {
            return;
        }
        // Skill checks run only inside an attack round and while the unit's aAttackStatus is 0.
        if (m_IsAttackRound &&(m_Self.aAttackStatus == 0))
        {
            AutoTriggerSkillCheck();
            // If no skill started (aAttackStatus still 0) and the unit is not out of control, the
            // AI gets its own turn.
            if (m_Self.aAttackStatus == 0 && !m_Self.StateComp.CurState.OutOfControl)
            {
                m_Self.AiComp.WhenNoSkillTrigger();
            }
        }
    }
    /// <summary>
    /// 普通攻击时机计算
    /// </summary>
    private void AttackTimingCalculate()
    {
        // The timer only runs between rounds, while aAttackStatus is 0 and the unit is not in the
        // YingZhi state, so such states push back the next round.
        if (!m_IsAttackRound && (m_Self.aAttackStatus == 0 && m_Self.StateComp.CurState.State != UnitStateType.YingZhi))
        {

            m_AttackPassCD += Time.deltaTime;

            if (m_AttackPassCD >= m_CurAttackInterval)
            {
                EnterAttackRound();
            }
        }
    }


    public void EnterAttackRound()
    {
        // Randomizes the next wait to between 80% and 120% of the attack interval; for example, an
        // interval of 2 gives a wait from 1.6 to 2.4 seconds.
        m_CurAttackInterval = m_Self.AttributeComp.Prop.GetRealProp(UnitPropType.ATK_INTERVAL) * Random.Range(0.8f, 1.2f);
        m_AttackPassCD = 0;
        m_IsAttackRound = true;
    }

    public void DelayAttackTiming(float delayTime)
    {
        // Clamped at zero; for example, with 0.5 seconds counted, a delay of 1 leaves 0, so the
        // delay never reaches past the start of the wait.
        m_AttackPassCD -= delayTime;

        if(m_AttackPassCD < 0)
        {
            m_AttackPassCD = 0;
        }
    }

    /// <summary>
    /// 技能CD计算
    /// </summary>
    private void SkillCdCalculate()
    {
        int count = m_AllSkills.Count;
        for (int i = 0; i < count; i++)
        {
            m_AllSkills[i].UpdateX();
        }
    }

    public void AutoTriggerSkillCheck()
    {
        // Runs as a small state machine over several FixedUpdate calls. In Normal, a
        // BeforeNormalAttack skill that fires leaves the timing at BeforeNormalAttack, so the next
        // call does the normal attack and ends the round.
        switch (CurCheckTiming)
        {
            case SkillCheckTimingType.Normal:
                if (CheckAutoTriggerSkill(SkillCheckTimingType.BeforeNormalAttack)) //攻击前 检测
                {
                    return;
                }
                // Reaching this line left CurCheckTiming at ReplaceNormalAttack. If a replacing
                // skill fires, the round ends at once.
                if (CheckAutoTriggerSkill(SkillCheckTimingType.ReplaceNormalAttack)) //替换普攻
                {
                    ExitAttackRound();
                    return;
                }
                if(m_NorAtkSkills.Count > 0)
                {
                    //普通攻击普攻时机
                    int index = Random.Range(0, m_NorAtkSkills.Count);
                    BaseSkill skill = m_NorAtkSkills[index];

                    // On success, the timing stays ReplaceNormalAttack, so the next call runs the
                    // AfterNormalAttack skills and ends the round. On failure, it falls back to
                    // Normal and the whole sequence retries.
                    if (!TriggerSkill(skill))
                    {
                        CurCheckTiming = SkillCheckTimingType.Normal;
                    }
                }
                break;
            case SkillCheckTimingType.BeforeNormalAttack:
                if(m_NorAtkSkills.Count >0)
                {
                    //普通攻击前普攻时机
                    BaseSkill skill = m_NorAtkSkills[Random.Range(0, m_NorAtkSkills.Count)];
                    TriggerSkill(skill);
                }
                // The round ends whether or not a normal attack existed or fired.
                ExitAttackRound();
                break;
            case SkillCheckTimingType.ReplaceNormalAttack:
                CheckAutoTriggerSkill(SkillCheckTimingType.AfterNormalAttack);
                ExitAttackRound();
                break;
        }
    }

    /// <summary>
    /// 受到伤害后技能能量处理
    /// </summary>
    public void WhenBeHurt()
    {
        if (m_ActiveSkill != null && m_ActiveSkill.Owner.Type != UnitType.Clone)
        {
            // Damage stored since the last charge, as a fraction of max HP. For example, 250
            // stored against 1000 max HP gives 0.25, which charges the active skill only if it
            // exceeds GlobalConfig.Hp2Cd_HpPercent.
            float damageRate = m_Self.StatistilcalComp.Hp2CdDamageRecord / m_Self.AttributeComp.Prop.GetRealProp(UnitPropType.HP_MAX);
            if (damageRate > GlobalConfig.Hp2Cd_HpPercent)
            {
                // Resetting the record means each later charge needs fresh damage.
                m_Self.StatistilcalComp.Hp2CdDamageRecord = 0;
                m_ActiveSkill.ChangeCdByPercent(GlobalConfig.Hp2Cd_CdPercent);
                if (m_ActiveSkill.Owner.AttributeComp.Prop.InitSide == UnitSideType.Left)
                {
                    // Only left-side units show the UI effect, which uses the skill's current
                    // cooldown as a fraction of its full length.
                    BattleUIManager.Instance.ShowSPAddEffect(m_Self.UID, m_ActiveSkill.CurCD / m_ActiveSkill.Config.cdTimeLength);
                }
            }
        }
    }

    public void ExitAttackRound()
    {
        CurCheckTiming = SkillCheckTimingType.Normal;
        m_AttackPassCD = 0;
        m_IsAttackRound = false;
    }


    /// <summary>
    /// 自动检测技能，能触发则触发
    /// </summary>
    /// <param name="type">检测时机</param>
    /// <returns>是否触发了技能</returns>
    public bool CheckAutoTriggerSkill(SkillCheckTimingType type)
    {
       
        lock (m_Locker)
        {
            // Sets the timing even when nothing fires; AutoTriggerSkillCheck relies on this to
            // step the round forward.
            CurCheckTiming = type;

            int count = m_AutoTriggerSkills.Count;

            // Goes in priority order and stops at the first skill that actually triggers.
            for (int i = 0; i < count; i++)
            {
                m_SkillOnCheckAuto = m_AutoTriggerSkills[i];
                if (m_SkillOnCheckAuto.IsActive && m_SkillOnCheckAuto.Config.skillTriggerTimingType == type)
                {
                    if (TriggerSkill(m_SkillOnCheckAuto))
                    {
                        return true;
                    }
                }
            }
            return false;
        }
    
    }

    /// <summary>
    /// The extra arguments are passed to each skill's Check. Unlike the auto check, several passive
    /// skills can fire in one call until one leaves aAttackStatus non-zero.
    /// </summary>
    public void CheckPassiveTriggerSkill(SkillTriggerType type,params object[] pas)
    {
        int count = m_PassiveTriggerSkills.Count;
        for (int i = 0; i < count; i++)
        {
            m_SkillOnCheckPassive = m_PassiveTriggerSkills[i];
            if (m_SkillOnCheckPassive.IsActive && m_SkillOnCheckPassive.Config.triggerType == type)
            {
                if (TriggerSkill(m_SkillOnCheckPassive,pas))
                {
                    if(m_Self.aAttackStatus != 0)
                        break;
                }
            }
        }
    }

    /// <summary>
    /// 手动触发主动技能
    /// </summary>
    public void TriggerActiveSkill()
    {
        // Does nothing while an active skill is already being cast.
        if (m_Self.CastingSkill != null)
        {
            if (m_Self.CastingSkill is ActiveSkill)
            {
                return;
            }
        }

        if (!m_ActiveSkill.IsActive)
        {
            //CD中
            BattleUIManager.Instance.ShowTipsWhenActiveSkillCDing(m_Self.AttributeComp.Prop);
            return;
        }

        // Both checks are evaluated before acting, so the control tip and the missing-target tip
        // can both show for one press.
        int triggerCheck = m_Self.StateComp.CanTriggerThisSkill(m_ActiveSkill);

        int activeCheck = m_ActiveSkill.Check();

        switch (triggerCheck)
        {
            case 1:// 触发

                break;
            case 2://控制
                BattleUIManager.Instance.ShowTipsWhenBeControlled(m_Self.AttributeComp.Prop);
                break;
        }

        switch (activeCheck)
        {
            case 1:// 条件满足
                break;
            case 2:

                break;
            case 3:

                break;
            case 4:// 找不到目标
                BattleUIManager.Instance.ShowTipsWhenMissingTarget(m_Self.AttributeComp.Prop);
                break;
        }

        if(triggerCheck == 1 && activeCheck == 1)
        {
            // Runs the skill directly, without the game-over and AI checks that TriggerSkill
            // applies.
            m_ActiveSkill.Execute();
        }
    }

    /// <summary>
    /// Only tests whether the counter skill may fire; TriggerCounterSkill is the part that executes
    /// it.
    /// </summary>
    public bool CheckCounterSkill()
    {
        if (m_CounterSkill != null &&m_Self.AiComp.CanTriggerThisSkill(m_CounterSkill))
        {
            if (m_CounterSkill.Check() == 1)
            {
                return true;
            }
        }

        return false;
    }

    public bool TriggerSkill(BaseSkill skill, params object[] pas)
    {
        // No skill fires once the battle has reached GameOver.
        if (BattleApp.Instance.aBattleState == BattleApp.BattleState.GameOver)
        {
            return false;
        }

        //技能存在 && AI条件满足 && 技能条件满足
        if (skill != null && m_Self.AiComp.CanTriggerThisSkill(skill) && skill.Check(pas) == 1)
        {
            skill.Execute();
            return true;
        }

        return false;
    }

    public void TriggerCounterSkill()
    {
        // Runs with no checks at all; CheckCounterSkill holds the gating.
        m_CounterSkill.Execute();
    }

    public ActiveSkill GetActiveSkill()
    {
        return m_ActiveSkill;
    }

    /// <summary>
    /// 判断当前单位是否有可以复活的主动技能
    /// </summary>
    public bool HaveReviveSkill()
    {
        int count = m_AllSkills.Count;
        for (int i = 0; i < count; i++)
        {
            m_SkillOnHaveRevive = m_AllSkills[i];
            // True as soon as any built skill is flagged as a revive skill and is active.
            if (m_SkillOnHaveRevive.IsReviveSkill && m_SkillOnHaveRevive.IsActive)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// 是否有最后技能
    /// </summary>
    public bool HaveLastSkill()
    {
        int count = m_AllSkills.Count;
        for (int i = 0; i < count; i++)
        {
            m_SkillOnHaveLast = m_AllSkills[i];
            // Same scan as HaveReviveSkill, using the last-skill flag.
            if (m_SkillOnHaveLast.IsLastSkill && m_SkillOnHaveLast.IsActive)
            {
                return true;
            }
        }
        return false;
    }
}
