/*
 * Per-unit state machine: Born builds one reused instance of each UnitState keyed by UnitStateType
 * and starts in Idle. ChangeState exits the current state, enters the next and fires passive
 * triggers on exit and on entry. Animation callbacks, ground and displacement callbacks and
 * WhenBeHurt choose the transitions. CanTriggerThisSkill reads the current state and buffs to
 * allow or refuse a skill. Update forwards to the current state unless paused, and clears the fall
 * damage total every two seconds outside Fall.
 */
using FenveRen;
using System;
using System.Collections.Generic;
using UnityEngine;


//表示控制单位状态的组件。 
public class UnitStateComponent : MonoBehaviour
{
    /// <summary>
    /// Most FuKongBeHit entries allowed in one airborne stretch; TouchGround zeroes the count.
    /// </summary>
    const short FuKongBeHitMaxCount = 10;

    public bool m_IsPause ;
    public UnitStateType m_State;		//当前单位的状态
    /// <summary>
    /// Set by WhenBeHurt once a hit passes the IsBaTi, dizziness and hex checks.
    /// </summary>
    public BaseCommand.HurtActionType m_ActionType;	//上一次受击的动作类型	
    private Unit m_Self;				//这个组件所绑定的单位
    public UnitLifeState m_LifeState;
    private Dictionary<UnitStateType, UnitState> m_States;
    private UnitState m_CurState;
    /// <summary>
    /// COUNTER_ATT read in Born; it widens the random range in ActionListEnd.
    /// </summary>
    private float m_CounterAttWeight;

    //记录上一次触发动作类型的攻击者  主要用来记录浮空动作时的攻击者
    private UnitPropData m_LastTriggerActionAttaker ;
    /// <summary>
    /// Seconds left before FallAccumulatedDmg is cleared; counts down in Update outside Fall and
    /// restarts at 2.
    /// </summary>
    private float m_FallCheckPeriod = 2;

    //是否单位能被自动选中技能 
    public bool m_NotBeTarget ;
    public bool NotBeTarget
    {
        get { return m_NotBeTarget; }
        set { m_NotBeTarget = value; }
    }

    //单位是否在不可控状态，如浮空，击退状态
    public bool m_OutOfControl ;
    /// <summary>
    /// Unit-wide flag; CanTriggerThisSkill refuses skills that have animation data when either this
    /// flag or the current state's flag is set.
    /// </summary>
    public bool OutOfControl
    {
        get { return m_OutOfControl; }
        set { m_OutOfControl = value; }
    }

    /// <summary>
    /// Tears down every state, drops references, then removes this component; after this, m_States
    /// and m_CurState are null, so no other method here may run.
    /// </summary>
    public void Destroy()
    {
        m_Self = null;

        foreach (KeyValuePair<UnitStateType, UnitState> item in m_States)
        {
            item.Value.Destroy();
        }
        m_States.Clear();
        m_States = null;

        m_CurState = null;

        Destroy(this);
    }

    private short m_FuKongBeHitCount = 0;

    //当前单位的状态

    public UnitState CurState
    {
        get { return m_CurState; }
    }

    public UnitLifeState LifeState
    {
        get { return m_LifeState; }
        set { m_LifeState = value; }
    }

    #region 外界 状态控制方法

    public void Pause()
    {
        m_IsPause = true;
        m_CurState.Pause();
    }

    public void Resume()
    {
        m_IsPause = false;
        m_CurState.Resume();
    }

    #endregion 外界 状态控制方法



    /// <summary>
    /// Stays disabled until Born, so Update does not run before a current state exists.
    /// </summary>
    void Awake()
    {
        this.enabled = false;

        m_Self = GetComponent<Unit>();
    }

    // Use this for initialization
    protected void Start()
    {

    }

    //创建时要执行的方法（在这里做初始化： 初始化状态， 设定好单位的初始状态）
    public void Born()
    {
        m_LifeState = UnitLifeState.Living;

        // The weight is fixed here; later changes to COUNTER_ATT do not affect ActionListEnd.
        m_CounterAttWeight = m_Self.AttributeComp.Prop.GetRealProp(UnitPropType.COUNTER_ATT);

        // States are built here, after the unit's components exist, because BlockState reads
        // blockTime and DizzinessState checks for a stun clip in their constructors.
        InitStates();

        // Idle becomes current without its Enter being called, and m_State is not set here.
        m_CurState = m_States[UnitStateType.Idle];

        m_FuKongBeHitCount = 0;

        this.enabled = true;
    }

    private void InitStates()
    {
        // Each call builds a fresh set of state instances; a type missing here makes ChangeState
        // throw KeyNotFoundException.
        m_States = new Dictionary<UnitStateType, UnitState>();

        m_States.Add(UnitStateType.ActiveSkill, new ActiveSkillState(m_Self, UnitStateType.ActiveSkill));
        m_States.Add(UnitStateType.BeHit, new BeHitState(m_Self, UnitStateType.BeHit));
        m_States.Add(UnitStateType.Block, new BlockState(m_Self, UnitStateType.Block));
        m_States.Add(UnitStateType.PoFang, new PoFangState(m_Self, UnitStateType.PoFang));
        m_States.Add(UnitStateType.Dead, new DeadState(m_Self, UnitStateType.Dead));
        m_States.Add(UnitStateType.AirDead, new AirDeadState(m_Self, UnitStateType.AirDead));
        m_States.Add(UnitStateType.BeforeFuKong, new BeforeFuKongState(m_Self, UnitStateType.BeforeFuKong));
        m_States.Add(UnitStateType.FuKong, new FuKongState(m_Self, UnitStateType.FuKong));
        m_States.Add(UnitStateType.AfterFuKong, new AfterFuKongState(m_Self, UnitStateType.AfterFuKong));
        m_States.Add(UnitStateType.FuKongBeHit, new FuKongBeHitState(m_Self, UnitStateType.FuKongBeHit));
        m_States.Add(UnitStateType.FuKongGetUp, new FuKongGetUpState(m_Self, UnitStateType.FuKongGetUp));
        m_States.Add(UnitStateType.Idle, new IdleState(m_Self, UnitStateType.Idle));
        m_States.Add(UnitStateType.JiTui, new JiTuiState(m_Self, UnitStateType.JiTui));
        m_States.Add(UnitStateType.Move, new MoveState(m_Self, UnitStateType.Move));
        m_States.Add(UnitStateType.NormalAttack, new NormalAttackState(m_Self, UnitStateType.NormalAttack));
        m_States.Add(UnitStateType.Fall, new FallState(m_Self, UnitStateType.Fall));
        m_States.Add(UnitStateType.GetUp, new GetUpState(m_Self, UnitStateType.GetUp));
        m_States.Add(UnitStateType.CounterGetUp, new CounterGetUpState(m_Self, UnitStateType.CounterGetUp));
        m_States.Add(UnitStateType.NormalSkill, new NormalSkillState(m_Self, UnitStateType.NormalSkill));
        m_States.Add(UnitStateType.YingZhi, new YingZhiState(m_Self, UnitStateType.YingZhi));
        m_States.Add(UnitStateType.Victory, new VictoryState(m_Self, UnitStateType.Victory));
        m_States.Add(UnitStateType.Dodge, new DodgeState(m_Self, UnitStateType.Dodge));
        m_States.Add(UnitStateType.Bounce, new BounceState(m_Self, UnitStateType.Bounce));
        
        m_States.Add(UnitStateType.Dizziness, new DizzinessState(m_Self, UnitStateType.Dizziness));
    }

    //声明状态改变
    public void ChangeState(UnitStateType newState, params object[] pas)
    {
        UnitStateType lastState = m_CurState.State ; 

        #region 切换后台战斗相关
        //主要处理技能中断类
        if (newState == UnitStateType.YingZhi
            && m_Self.CastingSkill != null
            && m_Self.CastingSkill.Config.type == EnumLibrary.SkillType.SKILL_ACTIVE
            && m_Self.Type == UnitType.Hero)
        {
            BattleUIManager.Instance.ShowTipsWhenActiveSkillBeBroke(m_Self.AttributeComp.Prop);
        }

        // The old state exits before the trigger check, and the check still receives the old state
        // because m_CurState is not yet reassigned.
        m_CurState.Exit();

        m_Self.SkillComp.CheckPassiveTriggerSkill(EnumLibrary.SkillTriggerType.WhenExitSomeState,
            new object[] { m_CurState.State });

        // There is no same-state guard: changing to the current type runs Exit then Enter on the
        // same instance, which WhenBeHurt relies on to restart YingZhi.
        m_CurState = m_States[newState];
        m_State = m_CurState.State;

        // pas goes straight to Enter; ActiveSkill expects a BaseSkill in pas[0], and BeforeFuKong
        // and Dodge expect a UnitPropData.
        m_CurState.Enter(pas);

        m_Self.SkillComp.CheckPassiveTriggerSkill(EnumLibrary.SkillTriggerType.WhenEnterSomeState,
            new object[] { m_CurState.State });
        #endregion

        //在某个特殊状态下执行命令列表
        foreach (BaseCommand item in m_Self.AttributeComp.Prop.AttachCommandList)
        {
            // Every state change re-runs each attached command marked EXECUTION_ON_SPECIAL_STATE,
            // with this unit as its only target.
            if (item.OPerationData.ExcuteTime == (Int16)BaseCommand.CmdExecutionTime.EXECUTION_ON_SPECIAL_STATE)
            {
                List<Unit> pLists = new List<Unit>();  pLists.Add(m_Self);
                item.ExcuteCMD(m_Self.AttributeComp.Prop, pLists);
            }
        }
    }

    // Update is called once per frame
    protected void Update()
    {
        // While paused, neither the fall timer nor the current state updates.
        if (m_IsPause)
            return;

        // The timer freezes during Fall, so a fall's damage total survives it; elsewhere the total
        // empties every 2 seconds, about 125 frames at 0.016 s each. Any overshoot is dropped when
        // the timer restarts.
        if (m_CurState.State != UnitStateType.Fall)
        {
            m_FallCheckPeriod -= Time.deltaTime;
            if (m_FallCheckPeriod < 0)
            {
                m_FallCheckPeriod = 2f;
                m_Self.StatistilcalComp.FallAccumulatedDmg = 0;
            }
        }

        m_CurState.Update();
    }


    #region 判断 单位生死状态方法

    //判断是否是自动死亡状态
    public bool GetEdgeDeadOrDeadState()
    {
        return m_LifeState == UnitLifeState.EdgeDead
            || m_LifeState == UnitLifeState.Dead;
    }

    public bool GetDeadState()
    {
        return m_LifeState == UnitLifeState.Dead;
    }

    #endregion 判断 单位生死状态方法


    #region 判断是否可以释放技能

    //传入技能，返回是否能释放该技能
    /// <summary>
    /// 1 表示允许释放，2 表示不允许释放
    /// </summary>
    /// <param name="skill"></param>
    /// <returns></returns>
    public int CanTriggerThisSkill(BaseSkill skill)
    {
        // Normal attacks and the listed trigger types are first checked against buffs:
        // forbid-attack or undisplay refuses any of them, forbid-physic refuses normal attacks,
        // and forbid-magic refuses the rest.
        if (skill.Config.type == EnumLibrary.SkillType.SKILL_NORMAL_ATTACK
            || skill.Config.triggerType == EnumLibrary.SkillTriggerType.WhenClick
            || skill.Config.triggerType == EnumLibrary.SkillTriggerType.WhenSomeOneInRange
            || skill.Config.triggerType == EnumLibrary.SkillTriggerType.WhenSkillActived
            || skill.Config.triggerType ==EnumLibrary.SkillTriggerType.WhenNormalAttack
            || skill.Config.triggerType == EnumLibrary.SkillTriggerType.WhenFriendSideHaveDebuff)
        {
            if (m_Self.BuffComp.IsForbidAttack() || m_Self.BuffComp.IsUndisplay())
            {
                return 2;
            }
            if (skill.Config.type == EnumLibrary.SkillType.SKILL_NORMAL_ATTACK)
            {
                if (m_Self.BuffComp.IsForbidPhysic())
                {
                    return 2;
                }
            }
            else //Magic
            {
                if (m_Self.BuffComp.IsForbidMagic())
                {
                    return 2;
                }
            }
        }

        if (!GetEdgeDeadOrDeadState())    //不是自动死亡状态允许执行能查技能执行条件
        {
            // A skill with no animation data is allowed even when the unit is out of control or in
            // YingZhi.
            if (skill.SkillEditorConfig.AnimationData.Count == 0)
            {
                return 1;
            }

            if (m_CurState.OutOfControl 
                || m_OutOfControl)
            {
                return 2;
            }

            //如果要释放主动技能,立刻触发技能
            if (skill.Config.type == EnumLibrary.SkillType.SKILL_ACTIVE)
            {
                // Active skills pass as soon as the unit is in control, whatever the state or the
                // current cast.
                return 1;
            }

            // In these states, only animation-free or active skills get through.
            if (m_CurState.State == UnitStateType.YingZhi
                || m_CurState.State == UnitStateType.PoFang
                || m_CurState.State == UnitStateType.Block)
            {
                return 2;
            }
            else if (m_Self.aAttackStatus == EnumLibrary.AttackStatus.NONE)
            {
                return 1;
            }
            else if (m_Self.CastingSkill.Config.type != EnumLibrary.SkillType.SKILL_ACTIVE
                && m_Self.CastingSkill.Config.priority < skill.Config.priority)
            {
                // A running non-active skill yields only to a strictly higher priority: while
                // casting at priority 2, a priority-3 skill returns 1 and another priority-2 skill
                // falls through to 2. CastingSkill must be set whenever aAttackStatus is not NONE.
                return 1;
            }
        }
        else  //判断技能能否在自动死亡时出发 
        {
            // Dead or edge-dead units may fire only WhenEdgeDead skills.
            if (skill.Config.triggerType == EnumLibrary.SkillTriggerType.WhenEdgeDead)
            {
                return 1;
            }
        }

        return 2;
    }

    #endregion 判断是否可以释放技能

    #region AnimationComponent 中调用的方法

    public void AnimationStart(AnimationEnum newAnimation)
    {
        // skill0 and skill2 enter NormalSkill and skill1 enters ActiveSkill, each with the casting
        // skill; other clips change nothing.
        switch (newAnimation)
        {
            case AnimationEnum.skill0:
            case AnimationEnum.skill2:
            {
                ChangeState(UnitStateType.NormalSkill, m_Self.CastingSkill);
            }
            break;
            case AnimationEnum.skill1:
            {
                ChangeState(UnitStateType.ActiveSkill, m_Self.CastingSkill);
            }
            break;
        }
    }

    //动画片播放完毕，在AnimationComponent中调用
    public void ActionListEnd()
    {
        // After a fall or a landing the unit always gets up; the only question is whether a
        // counter check runs first.
        if (m_CurState.State == UnitStateType.Fall
            || m_CurState.State == UnitStateType.AfterFuKong)
        {
            //计算受击后的出现机率
            float size = 10f + m_CounterAttWeight;
            // Random.Range with floats includes both ends. With a weight of 0 the range is 10 and
            // about 10% of rolls skip the counter check; a weight of 10 makes the range 20 and the
            // share about 5%.
            float randomValue = UnityEngine.Random.Range(0, size);

            if (randomValue <= 1f)
            {
                if (m_CurState.State == UnitStateType.AfterFuKong)
                {
                    ChangeState(UnitStateType.FuKongGetUp);
                }
                else
                {
                    ChangeState(UnitStateType.GetUp);
                }
            }
            else
            {
                // Cleared on the current instance before CheckCounterSkill runs;
                // CanTriggerThisSkill refuses skills while it is set, and AfterFuKongState sets it
                // again on its next Enter.
                m_CurState.OutOfControl = false;

                //触发击飞反击类型的被动技能
                //如果触发反击技能成功则随机选择触发一个被动反击技能
                if (m_Self.SkillComp.CheckCounterSkill())
                {
                    this.ChangeState(UnitStateType.CounterGetUp);
                }
                else if (m_CurState.State == UnitStateType.AfterFuKong)
                {
                    ChangeState(UnitStateType.FuKongGetUp);
                }
                else
                {
                    ChangeState(UnitStateType.GetUp);
                }
            }
            return;
        }

        // These states do not leave when their animation ends; JiTui waits for
        // PassivityDisplaceCompleted instead.
        if (m_CurState.State == UnitStateType.JiTui
            || m_CurState.State == UnitStateType.AirDead
            || m_CurState.State == UnitStateType.Dead
            || m_CurState.State == UnitStateType.Dizziness)
        {
            return;
        }

        // BeforeFuKong hands the stored attacker to FuKong; any other state returns to Idle.
        if (m_CurState.State == UnitStateType.BeforeFuKong)
        {
            ChangeState(UnitStateType.FuKong, m_LastTriggerActionAttaker);
        }
        else
        {
            ChangeState(UnitStateType.Idle);
        }
    }

    //单位在浮空状态下落地触发（在刚体组件中调用）
    public void TouchGround()
    {
        // Landing resets the airborne hit count and moves to AfterFuKong; grounded states ignore
        // this call.
        if (m_CurState.State == UnitStateType.FuKongBeHit
            || m_CurState.State == UnitStateType.FuKong
            || m_CurState.State == UnitStateType.Bounce)
        {
            m_FuKongBeHitCount = 0;
            ChangeState(UnitStateType.AfterFuKong);
        }
    }

    //击退完成（在刚体组件中调用）
    public void PassivityDisplaceCompleted()
    {
        if (this.m_CurState.State == UnitStateType.JiTui)
        {
            ChangeState(UnitStateType.Idle);
        }
    }

    #endregion AnimationComponent 中调用的方法

    #region 受击中调用的方法
    /// <summary>
    /// Branches are tried in order, so FLY, REPEL and FALL hits take effect even during Block,
    /// before the block branch is reached.
    /// </summary>
    public void WhenBeHurt(BaseCommand.HurtInfo info ,UnitPropData attacker)
    {
        //受击时打断某些状态 被受击后进入受击
        if (m_CurState.IsBaTi
            || m_Self.BuffComp.IsBaTi()
            || m_Self.BuffComp.IsDizziness())
        {
            // IsBaTi states, IsBaTi buffs and dizziness buffs ignore the hit entirely, leaving
            // m_ActionType and the stored attacker unchanged.
            return;
        }

        // Under hex, only YingZhi hits, or any hit while Idle, cause a change, and the attacker is
        // not recorded.
        if (m_Self.BuffComp.IsUnderHex)
        {
            if (info.ActionType == BaseCommand.HurtActionType.ACTION_YINGZHI)
            {
                ChangeState(UnitStateType.YingZhi);
            }
            else if (m_CurState.State == UnitStateType.Idle)
            {
                ChangeState(UnitStateType.BeHit);
            }

            return;
        }

        m_LastTriggerActionAttaker = attacker;
        m_ActionType = info.ActionType;

        //浮空状态下受击
        if (m_CurState.State == UnitStateType.FuKong
            || m_CurState.State == UnitStateType.FuKongBeHit
            || m_CurState.State == UnitStateType.Bounce)
        {
            // At most 10 FuKongBeHit entries are allowed per airborne stretch; an 11th hit before
            // landing changes nothing.
            if (m_FuKongBeHitCount < FuKongBeHitMaxCount)
            {
                ChangeState(UnitStateType.FuKongBeHit);
                m_FuKongBeHitCount++;
            }
            return;
        }
        else if (info.ActionType == BaseCommand.HurtActionType.ACTION_FLY)
        {
            ChangeState(UnitStateType.BeforeFuKong, attacker);
        }
        else if (info.ActionType == BaseCommand.HurtActionType.ACTION_REPEL)
        {
            ChangeState(UnitStateType.JiTui, attacker);
        }
        else if (info.ActionType == BaseCommand.HurtActionType.ACTION_FALL && !m_CurState.OutOfControl)
        {
            // Reached only when the current state is in control; the fall damage total restarts at
            // each fall hit.
            m_Self.StatistilcalComp.FallAccumulatedDmg = 0;

            // The unit dodges when the roll is at most dodgeRate: a rate of 0.2 dodges about 20%
            // of fall hits.
            float randomValue = UnityEngine.Random.Range(0, 1f);
            //检测是否发生了闪避
            if (randomValue <= m_Self.AttributeComp.Prop.Config.dodgeRate)
            {
                ChangeState(UnitStateType.Dodge, attacker);
            }
            else 
            {
                ChangeState(UnitStateType.Fall);
            }
        }
        else if (m_CurState.State == UnitStateType.Block)
        {
            if (info.ActionType == BaseCommand.HurtActionType.ACTION_POFANG)
            {
                ChangeState(UnitStateType.PoFang);
            }
            else
            {
                BlockState state = m_CurState as BlockState;
                // Damage adds up across hits in this block; IsCanBlock resets the total when the
                // block breaks.
                state.ReceiveDamage += info.HurtValue;

                if (state.IsCanBlock())
                {
                    if (m_Self.AnimationComp.GetCurrentAnimation() == AnimationEnum.block0)
                    {
                        // Each hit that is held extends block0 to its current time plus blockTime;
                        // if block1 is already playing, nothing is extended.
                        m_Self.AnimationComp.SetAnimationLifeTime(m_Self.AnimationComp.GetAnimationCurTime() + m_Self.AttributeComp.Prop.Config.blockTime);
                    }
                }
                else
                {
                    ChangeState(UnitStateType.PoFang);
                }
            }
        }
        else if (info.ActionType == BaseCommand.HurtActionType.ACTION_BLOCK)
        {
            // Block is entered only from Idle, Move or NormalAttack; in YingZhi a block hit
            // restarts YingZhi, and in other states it is ignored.
            if (m_CurState.State == UnitStateType.Idle 
                || m_CurState.State == UnitStateType.Move
                || m_CurState.State == UnitStateType.NormalAttack)
            {
                ChangeState(UnitStateType.Block);
            }
            else if (m_CurState.State == UnitStateType.YingZhi)
            {
                ChangeState(UnitStateType.YingZhi);
            }
        }
        else if (info.ActionType == BaseCommand.HurtActionType.ACTION_YINGZHI)
        {
            ChangeState(UnitStateType.YingZhi);
        }
        else if(m_CurState.State == UnitStateType.Idle)
        {
            ChangeState(UnitStateType.BeHit);
        }
    }

    #endregion 受击中调用的方法
}
