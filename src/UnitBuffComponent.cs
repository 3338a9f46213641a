/*
 * Keeps the list of buffs on a unit, adds buffs under immunity rules, ticks them every frame and
 * removes expired ones. Add checks the config against the unit's state and immunities. An existing
 * buff with the same id is stacked or refreshed; otherwise a new one is created through Factory.
 * Update ticks a copy of the list and removes each buff whose Update returns false. The Is…
 * queries return true when any buff has the matching State flag. CheckBuffTriggerWhenHurt lets
 * hurt-time buff commands adjust incoming damage.
 */
using UnityEngine;
using System.Collections.Generic;
using EnumLibrary;

public class UnitBuffComponent : MonoBehaviour
{
    /// <summary>
    /// Stops only Update ticking; queries, Add and Remove still work while paused.
    /// </summary>
    public bool m_IsPause = false;

    private Unit m_Self;

    /// <summary>
    /// 身上所有的Buff
    /// </summary>
    private List<Buff> m_Buffs;

    /// <summary>
    /// Snapshot of m_Buffs rebuilt on every Update.
    /// </summary>
    private List<Buff> TempBuffs;
    /// <summary>
    /// When set, IsBaTi returns true whatever buffs are present.
    /// </summary>
    private bool m_IsUnderPerpetualBaTi;
    private bool m_IsUnderHex;
    /// <summary>
    /// The buff currently being ticked by Update.
    /// </summary>
    private Buff m_BuffOnUpdate;
    private Buff m_BuffOnCheckBuff;
    private BaseCommand m_CmdOnCheckBuff;

    public void Destroy()
    {
        // Destroys each buff directly, not through Remove, so no log lines are written.
        for(int i = 0, length = m_Buffs.Count; i < length; i++){
            m_Buffs[i].Destroy();
        }
        m_Buffs.Clear();
        m_Buffs = null;

        TempBuffs.Clear();
        TempBuffs = null;

        m_Self = null;

        GameObject.Destroy(this);
    }

    public bool IsUnderHex
    {
        get
        {
            return m_IsUnderHex;
        }
        set
        {
            m_IsUnderHex = value;
        }
    }
    public bool IsUnderPerpetualBaTi
    {
        get
        {
            return m_IsUnderPerpetualBaTi;
        }
        set
        {
            m_IsUnderPerpetualBaTi = value;
        }
    }

    //---------接口----------

    public void Pause()
    {
        m_IsPause = true;
    }

    public void Resume()
    {
        m_IsPause = false;
    }

    public List<Buff> Buffs
    {
        get
        {
            return m_Buffs;
        }
        set
        {
            m_Buffs = value;
        }
    }

    void Awake()
    {
        m_Self = GetComponent<Unit>();
        m_Buffs = new List<Buff>();
        TempBuffs = new List<Buff>();
        Resume();
    }

    /// <summary>
    /// 是否包含某个buff
    /// </summary>
    /// <param name="buffId"></param>
    /// <returns></returns>
    public bool IsContains(int buffId)
    {
        for (int i = 0, count = m_Buffs.Count; i < count; i++)
        {
            // Matches on config id, so a stacked buff counts once.
            if (m_Buffs[i].Config.id == buffId)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// 增加buff，已存在时叠加层级或刷新持续时间
    /// </summary>
    /// <param name="buffId"></param>
    public Buff Add(int buffId, int TriggerId, int Level, float TimeGrow)
    {
        bool IsCanAdd = true;
        // Indexing the dictionary throws KeyNotFoundException for an unknown id.
        BuffConfig buffConfig = BuffConfig.dic[buffId];
        // Both checks run even after a rejection, so the restrictive-behavior passive trigger
        // fires whether or not the buff lands, and the immune popup can show twice.
        if (buffConfig.IsChangeActionBuff && !m_Self.StateComp.CurState.ChangeActionBuffEnable)
        {
            BattleUIManager.Instance.ShowImmune(m_Self.GetPosition());
            IsCanAdd = false;
        }

        if (buffConfig.IsRestrictiveBehaviorBuff)
        {
            m_Self.SkillComp.CheckPassiveTriggerSkill(SkillTriggerType.WhenRestrictiveBehaviorByBuff);

            if (IsImmunityRestrictiveBehavior())
            {
                BattleUIManager.Instance.ShowImmune(m_Self.GetPosition());
                IsCanAdd = false;
            }
        }

        // The trigger's data is used only for log lines; when it is null, logging is skipped.
        var unitPropDate = UnitManager.GetInstance().GetData(TriggerId);

        if (IsCanAdd)
        {
            Buff buff;
            //已经有这个buff的层级，做buff层级叠加,做刷新持续时间的处理
            Buff repeatBuff = m_Self.BuffComp.GetBuffById(buffId);
            // For the same id, a stackable buff gains one layer and any other has m_DurationTime
            // reset to 0. Either way the existing instance is returned and no new buff is created.
            if (repeatBuff != null)
            {
                if ( repeatBuff.Config.isOverLay )
                {
                    repeatBuff.LayCount++;
                    if (unitPropDate != null)
                        BattleApp.Instance.AddBattleLog(unitPropDate.Config.name + " 给 " + m_Self.AttributeComp.Prop.Config.name + " 增加BUFF " + buffConfig.name + "，已存在BUFF  叠加+1", BattleLogType.Buff);
                }else{
                    repeatBuff.m_DurationTime = 0;
                    if (unitPropDate != null)
                        BattleApp.Instance.AddBattleLog(unitPropDate.Config.name + " 给 " + m_Self.AttributeComp.Prop.Config.name + " 增加BUFF " + buffConfig.name + "，已存在BUFF  刷新持续时间", BattleLogType.Buff);
                }

                return repeatBuff;
            }
            //没有这个buff的层级,增加新的buff
            else
            {
                buff = Factory.CreateBuff(buffConfig, m_Self, TriggerId, Level, TimeGrow);
                m_Buffs.Add(buff);
            }

            if (unitPropDate != null)
            {
                BattleApp.Instance.AddBattleLog(unitPropDate.Config.name + " 给 " + m_Self.AttributeComp.Prop.Config.name + " 增加BUFF " + buffConfig.name
                                                + "  持续时间：" + buff.TotalLastTime + " 间隔时间：" + buffConfig.intervalTime, BattleLogType.Buff);
            }

            return buff;
        }
        else
        {
            return null;
        }
    }

    /// <summary>
    /// 清除某个指定的buff
    /// </summary>
    /// <param name="buff"></param>
    public void Remove(Buff buff)
    {
        if (buff != null)
        {
            // A buff not in the list is ignored, so a second Remove does not destroy it again.
            if (m_Buffs.Contains(buff))
            {
                BattleApp.Instance.AddBattleLog(m_Self.AttributeComp.Prop.Config.name + " BUFF 失效：" + buff.Config.name, BattleLogType.Buff);
                m_Buffs.Remove(buff);
                buff.Destroy();
            }
        }
    }

    /// <summary>
    /// 清除所有buff
    /// </summary>
    public void RemoveAllBuff()
    {
        if (m_Buffs == null)
        {
            return;
        }
        int count = m_Buffs.Count;
        // Iterates backwards because Remove shrinks the list.
        for (int i = count - 1; i >= 0; i--)
        {
            Remove(m_Buffs[i]);
        }
    }

    /// <summary>
    /// 根据buffId来获取已经在身上的buff
    /// </summary>
    /// <param name="buffId"></param>
    /// <returns></returns>
    public Buff GetBuffById(int buffId)
    {
        for (int i = 0, count = m_Buffs.Count; i < count; i++)
        {
            if (m_Buffs[i].Config.id == buffId)
            {
                return m_Buffs[i];
            }
        }
        return null;
    }

    /// <summary>
    /// 当Buff续航时间结束的时候，怎么移除buff，这里需要知道Update的时候。
    /// 有两种，一个是单次移除，两个连续移除。首先更新续航，然后根据是否需要移除，进行移除
    /// 由于一个Buff只会有一个单次移除，一个连续移除的时候，一个Update仅检测一个命令即可
    /// </summary>
    protected void Update()
    {
        if (m_IsPause)
        {
            return;
        }

        // Ticks a copy, so removals during the loop do not shift indices; buffs added during this
        // pass are first ticked next frame.
        TempBuffs = m_Buffs.GetRange(0, m_Buffs.Count);
        for (int i = 0, j = TempBuffs.Count; i < j; i++)
        {
            m_BuffOnUpdate = TempBuffs[i];
            // A false return means the buff has ended, so it is removed and destroyed.
            if(!m_BuffOnUpdate.Update())
            {
                Remove(m_BuffOnUpdate);
            }
        }
    }

    /// <summary>
    /// 获取Debuff个数
    /// </summary>
    public int GetDebuffCount()
    {
        var debuffCount = 0;
        for (int i = 0, count = m_Buffs.Count; i < count; i++ )
        {
            // BUFF_TYPE_INJURE is what counts as a debuff here and in IsHaveDebuff.
            if (m_Buffs[i].Config.type == EnumLibrary.BuffType.BUFF_TYPE_INJURE)
            {
                debuffCount++;
            }
        }
        return debuffCount;
    }

    public bool IsImmunityRestrictiveBehavior()
    {
        for(int i = 0, length = m_Buffs.Count; i < length; i++){
            if(m_Buffs[i].State.ImmunityRestrictiveBehavior){
                return true;
            }
        }
        return false;
    }

    public bool IsImmunityDead()
    {
        for (int i = 0, length = m_Buffs.Count; i < length; i++)
        {
            if (m_Buffs[i].State.ImmunityDead)
            {
                return true;
            }
        }
        return false;
    }

    public bool IsHaveDebuff()
    {
        for (int i = 0, length = m_Buffs.Count; i < length; i++)
        {
            if (m_Buffs[i].Config.type == EnumLibrary.BuffType.BUFF_TYPE_INJURE)
            {
                return true;
            }
        }
        return false;
    }

    public bool IsCanNotMove()
    {
        for (int i = 0, length = m_Buffs.Count; i < length; i++)
        {
            if (m_Buffs[i].State.CanNotMove)
            {
                return true;
            }
        }
        return false;
    }

    public bool IsInvincible()
    {
        for (int i = 0, length = m_Buffs.Count; i < length; i++)
        {
            if (m_Buffs[i].State.WuDi)
            {
                return true;
            }
        }
        return false;
    }

    public bool IsPhysicVoid()
    {
        for (int i = 0, length = m_Buffs.Count; i < length; i++)
        {
            if (m_Buffs[i].State.ImmnuityPhyHurt)
            {
                return true;
            }
        }
        return false;
    }
    
    public bool IsMagicVoid()
    {
        for (int i = 0, length = m_Buffs.Count; i < length; i++)
        {
            if (m_Buffs[i].State.ImmunityMagicHurt)
            {
                return true;
            }
        }
        return false;
    }

    public bool IsForbidPhysic()
    {
        for (int i = 0, length = m_Buffs.Count; i < length; i++)
        {
            if (m_Buffs[i].State.CanNotPhyAttack)
            {
                return true;
            }
        }
        return false;
    }

    public bool IsForbidMagic()
    {
        for (int i = 0, length = m_Buffs.Count; i < length; i++)
        {
            if (m_Buffs[i].State.CanNotMagicAttack)
            {
                return true;
            }
        }
        return false;
    }

    public bool IsForbidAttack()
    {
        for (int i = 0, length = m_Buffs.Count; i < length; i++ )
        {
            if(m_Buffs[i].State.CanNotAllAttack){
                return true;
            }
        }
        return false;
    }

    public bool IsBaTi()
    {
        // The perpetual flag is checked first, so no list scan is needed.
        if (m_IsUnderPerpetualBaTi)
        {
            return true;
        }
        for (int i = 0, length = m_Buffs.Count; i < length; i++)
        {
            if (m_Buffs[i].State.IsBaTi)
            {
                return true;
            }
        }
        return false;
    }

    public bool IsDizziness()
    {
        for (int i = 0, length = m_Buffs.Count; i < length; i++)
        {
            if (m_Buffs[i].State.IsDizziness)
            {
                return true;
            }
        }
        return false;
    }

    public bool IsUndisplay()
    {
        for (int i = 0, length = m_Buffs.Count; i < length; i++)
        {
            if (m_Buffs[i].State.Undisplay)
            {
                return true;
            }
        }
        return false;
    }

    public bool IsHurtAvrage()
    {
        for (int i = 0, length = m_Buffs.Count; i < length; i++)
        {
            if (m_Buffs[i].State.HurtAvrage)
            {
                return true;
            }
        }
        return false;
    }

    public bool IsAttackFriend()
    {
        for (int i = 0, length = m_Buffs.Count; i < length; i++)
        {
            if (m_Buffs[i].State.AttackFriend)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// 检查作用是增伤还是减伤
    /// </summary>
    /// <param name="HurtValue"></param>
    public void CheckBuffTriggerWhenHurt(ref int HurtValue)
    {
        // Snapshot, so commands that add or remove buffs do not disturb the loop.
        List<Buff> _buffs = m_Buffs.GetRange(0, m_Buffs.Count);
        foreach (Buff _buff in _buffs)//遍历身上的buff列表，排除里面受到攻击时候触发的buff
        {
            List<BaseCommand> _cmdWhenHurt = CommandLibrary.GetIntance().GetCommandByExcuteTime(_buff.Cmds, CommandExcuteTime.EXCUTE_HURT);
            foreach (BaseCommand _cmd in _cmdWhenHurt)
            {
                //根据不同buff生成不同的反弹命令，然后反弹给敌人
                _cmd.ExcuteCMD(m_Self.AttributeComp.Prop, ref HurtValue, _buff); 
                List<Unit> _reflectTargets = new List<Unit>();
                _reflectTargets.Add(m_Self);
                _cmd.ExcuteCMD(m_Self.AttributeComp.Prop, _reflectTargets);
            }
        }
    }
}
