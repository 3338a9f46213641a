/*
 * Runs one buff on a unit. The constructor sets the level-scaled duration, loads the commands for
 * the config's OPId and builds a BuffState from the config's state list. Init binds the commands
 * to the level and to the trigger unit's card, applies the state effects and shows the config's
 * effects. Update is called each frame; it applies interval ticks and end-of-duration commands and
 * returns false when the buff should be removed. Destroy reverts the state and removes the
 * effects, while SendBuffInfo totals absorbed amounts and removes the buff from its owner once a
 * cap is reached.
 */
using UnityEngine;
using System.Collections.Generic;

public class Buff
{
    private BuffConfig m_Config;
    public float m_DurationTime;
    public float m_IntervalTime;
    /// <summary>
    /// Unit id whose data is looked up as the source for command values and for cure and hurt
    /// scaling.
    /// </summary>
    public int TriggerId;
    private BuffState m_State;
    private List<Effect> m_Effects;
    private Unit m_Owner;
    private float TotalAbsorbValue;
    public float MaxAbsorbValue;
    /// <summary>
    /// Stack count. Every tick's computed value is multiplied by it.
    /// </summary>
    public int LayCount = 1;
    public bool IsFirsetExcute = true;
    private float m_TotalLastTime;//持续时间+时间成长=总持续时间
    public delegate void SendInfo(float Value, params object[] Params);
    public event SendInfo OnSendInfo = null;
    public List<BaseCommand> Cmds;
    public int BuffLevel = 1;

    public Buff(Unit owner, BuffConfig config, int Level, float TimeGrow)
    {
        m_Owner = owner;
        m_Effects = new List<Effect>();
        m_Config = config;
        Cmds = CommandLibrary.GetIntance().GetCommand(config.OPId);
        BuffLevel = Level;
        // Duration grows by TimeGrow for each level above 1: durationTime 5, TimeGrow 1 and level
        // 3 give 7 seconds.
        m_TotalLastTime = TimeGrow * (Level - 1) + config.durationTime;
        m_State = new BuffState(m_Config.buffStates, this);
    }

    public float TotalLastTime
    {
        get
        {
            return m_TotalLastTime;
        }
    }

    public Unit Owner
    {
        get { return m_Owner; }
    }

    public BuffState State
    {
        get { return m_State; }
    }

    public BuffConfig Config
    {
        get { return m_Config; }
    }

    private void InitCmd()
    {
        // If the looked-up unit has a parent, the parent's data is used instead. Only one level is
        // followed.
        UnitPropData TriDta = UnitManager.GetInstance().GetData(TriggerId);
        if (TriDta != null && TriDta.ParentUid != 0)
        {
            TriDta = UnitManager.GetInstance().GetData(TriDta.ParentUid);
        }
        RoleCardInfo card = null;
        if (TriDta != null)
        {
            card = TriDta.CardInfo;
        }

        // Each command receives the buff level and the card, then passes the level on to its child
        // commands.
        foreach (BaseCommand comm in Cmds)
        {
            comm.CommandLevel = BuffLevel;
            comm.RoleCard = card;
            comm.UpdateChildCommandLevel();
        }
    }

    public virtual void Init()
    {
        Debuger.Log("初始化Buff：" + m_Config.id);
        InitCmd();
        m_State.Init();
        AddEffects();
    }

    protected void AddEffects()
    {
        foreach (int id in m_Config.effectIds)
        {
            EffectManager.GetInstance().ShowGeneralEffect(m_Owner, id, TriggerId, OnEffectLoaded);
        }
    }

    void OnEffectLoaded(Effect effect)
    {
        m_Effects.Add(effect);
    }

    public List<Effect> Effects
    {
        get { return m_Effects; }
    }

    public void Destroy()
    {
        m_State.Destroy();

        for (int i = 0, icnt = m_Effects.Count; i < icnt; i++)
        {
            EffectManager.GetInstance().Remove(m_Effects[i]);
        }
        m_Effects.Clear();

        OnSendInfo = null;
        Cmds.Clear();
        Cmds = null;
    }

    /// <summary>
    /// 持续时间结束时执行buff结束指令并return false, 删除buff
    /// 其余情况return true,继续执行（永久效果一直保留）
    /// </summary>
    /// <returns></returns>
    public bool Update() {
        // A duration of -1 with no interval is a permanent buff with nothing to tick, so the
        // timers are not advanced.
        if (m_TotalLastTime == -1 && Config.intervalTime == 0)
        {
            return true;
        }
        m_DurationTime += Time.deltaTime;
        m_IntervalTime += Time.deltaTime;
        // Expiry needs a positive total duration, so a zero or negative total never expires here.
        if (m_DurationTime > m_TotalLastTime && m_TotalLastTime > 0)//buff效果消失执行buff结束效果
        {
            // Only commands marked to run when the buff finishes are applied. Each value is scaled
            // by LayCount and then truncated toward zero; for example, 2.6 with 2 stacks gives 5.
            for (int i = 0; i < Cmds.Count; i++)
            {
                BaseCommand cmd = Cmds[i];
                if (cmd.OPerationData.ExcuteTime == (int)EnumLibrary.CommandExcuteTime.EXCUTE_TIME_BUFF_FINISHED)
                {
                    float temp = (float)(cmd.Calculate(Owner.UID, false, TriggerId));
                    int value = (int)(temp * LayCount);
                    UnitPropData data = UnitManager.GetInstance().GetData(TriggerId);
                    // Positive HP values heal and negative ones damage. Each is scaled by the
                    // source unit's data when that data is found.
                    if (cmd.CalPropType == UnitPropType.CUR_HP)
                    {
                        if (value > 0)
                        {
                            if (data != null)
                            {
                                value = Mathf.RoundToInt(PropertyCalculateUtils.CalculateCureValue(data, m_Owner, value));
                            }
                            Owner.HealthComp.BeCured(value, data, false);
                        }
                        else
                        {
                            if (data != null)
                            {
                                value = -Mathf.RoundToInt(PropertyCalculateUtils.CalculateHurtResult(data, m_Owner, -value, BaseCommand.HurtType.HURT_SKILL));
                            }
                            Owner.HealthComp.BeHurted(-value, data, BaseCommand.HurtType.HURT_BUFF);
                        }
                    }
                    else
                    {
                        Owner.AttributeComp.Prop.ChangePropertyValue(cmd.CalPropType, value, Config.id);
                    }
                }
            }

            return false;
        }
        else if (Config.intervalTime != 0)
        {
            // A tick fires when enough interval time has built up, or on the first update if
            // triggerRightNow is set.
            if (m_IntervalTime >= Config.intervalTime || (IsFirsetExcute && Config.triggerRightNow))//实现buff间隔效果
            {
                ExcuteBuff();
                // Subtracting keeps the leftover time: an interval of 1 with 1.03 accumulated
                // leaves 0.03. The clamp stops an early first tick from leaving a negative
                // balance.
                m_IntervalTime -= Config.intervalTime;
                if(m_IntervalTime < 0)
                {
                    m_IntervalTime = 0;
                }
                IsFirsetExcute = false;
            }
        }

        return true;
    }

    private void ExcuteBuff()
    {
        if (Cmds == null)
        {
            return;
        }

        // Interval ticks use only the commands marked for gap execution.
        List<BaseCommand> CurCmds = CommandLibrary.GetIntance().GetCommandByExcuteTime(Cmds, EnumLibrary.CommandExcuteTime.EXCUTE_TIME_GAP);

        foreach (BaseCommand comm in CurCmds)
        {
            if (comm.CalPropType != UnitPropType.NULL)
            {
                // Unlike the finish path, the scaled value here is rounded rather than truncated.
                int value = Mathf.RoundToInt((float)(comm.Calculate(Owner.UID, false, TriggerId)) * LayCount);
                UnitPropData data = UnitManager.GetInstance().GetData(TriggerId);
                if (comm.CalPropType == UnitPropType.CUR_HP)
                {
                    if (value > 0)
                    {
                        if (data != null)
                        {
                            value = Mathf.RoundToInt(PropertyCalculateUtils.CalculateCureValue(data, m_Owner, value));
                        }
                        Owner.HealthComp.BeCured(value, data, true);
                    }
                    else
                    {
                        if (data != null)
                        {
                            value = -Mathf.RoundToInt(PropertyCalculateUtils.CalculateHurtResult(data, m_Owner, -value, BaseCommand.HurtType.HURT_SKILL));
                        }
                        Owner.HealthComp.BeHurted(-value, data, BaseCommand.HurtType.HURT_BUFF);
                    }
                }
                else//修改属性
                {
                    Owner.AttributeComp.Prop.ChangePropertyValue(comm.CalPropType, value, Config.id);
                }
            }
            else
            {
                // Commands with no property to change run as regular commands, with the owner as
                // the only target.
                Debuger.LogWarning(Owner.name + "BUFF执行：" + comm.OPid + ">>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>");//非伤害类型指令
                List<Unit> targets = new List<Unit>();
                targets.Add(Owner);
                comm.ExcuteCMD(Owner.AttributeComp.Prop, targets);
            }
        }
    }

    public void SendBuffInfo(float Value, params object[] Params)
    {
        if (OnSendInfo != null)
        {
            OnSendInfo(Value, Params);
        }

        // Only calls that carry extra parameters count as absorption, and Params[0] must be a
        // boxed float holding the cap.
        if (Params.Length > 0)
        {
            TotalAbsorbValue += Value;
            //计算统计信息
            BattleStatisticalManager.GetInstance().SetCureValue(Value, Owner.UID);

            MaxAbsorbValue = (float)Params[0];
            //最大吸收量等于0收到什么伤害buff都不会被删除，与设计逻辑有问题
            if (TotalAbsorbValue >= MaxAbsorbValue && MaxAbsorbValue > 0)
            {
                // For example, a cap of 100 with absorbs of 60 and then 50 totals 110 and removes
                // the buff.
                m_Owner.BuffComp.Remove(this);
            }
        }
    }
}
