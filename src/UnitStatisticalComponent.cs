/*
 * Per-unit battle bookkeeping: the damage fields hold running totals that other components read
 * and reset, while RecordDamage, RecordCure and Dead also write battle log lines and forward
 * totals to BattleStatisticalManager. Born must run before RecordDamage or Dead, because both
 * write into the StatisticalData it fetches.
 */
using FenveRen;
using UnityEngine;

public class UnitStatisticalComponent : MonoBehaviour
{
    private Unit m_Self;			//管理的单位
    private StatisticalData m_Data;		//战斗统计数据

    #region 单位总体战斗统计数据 

    public short NorAtkCount;		//用来记录攻击次数，记数单位
    public short SkillTriggerCount;//记录一个部队触发被动技能的次数
    public float FallAccumulatedDmg; //记录跌落时记录的累积伤害值, 每隔两秒钟记录作废
    public float WhenHurtAccumulatedDmg;	//记录累积伤害 ,临时变量

    //上一次攻击该单位的攻击者的Uid
    private int m_LastAttackerUid;		
    public int LastAttackerUid
    {
        get { return m_LastAttackerUid; }
    }

    public float Hp2CdDamageRecord;	//记录一次攻击中的生命值减少值（临时使用）

    public float TotalAbsorbHurt;		//此变量是个扩展统计项目，目的是统计单位一场战斗的总的治疗吸收值 EBattleReportType.ABSORB_HURT_VALUE
    #endregion 单位总体战斗统计数据 


    #region MonoBehaviour 方法

    void Awake()
    {
        this.m_Self = GetComponent<Unit>();
    }

    #endregion MonoBehaviour 方法


    //创建单位时调用 处理好战斗统计数据
    public void Born()
    {
        Debuger.Log("born:" + m_Self.name);

        // A unit with ParentData shares its parent's StatisticalData, so its damage taken and its
        // survival go into the parent's record.
        if (m_Self.ParentData == null)
        {
            this.m_Data = BattleStatisticalManager.GetInstance().GetData(m_Self.UID);
        }
        else
        {
            m_Data = BattleStatisticalManager.GetInstance().GetData(m_Self.ParentData.Uid);
        }
    }

    //击杀时调用 存入击杀记录和战斗经过 
    public void Dead(UnitPropData killer)
    {
        m_Data.IsSurvival = false;
        BattleApp.Instance.AddBattleLog(killer.Config.name + " 击败了 " + m_Self.AttributeComp.Prop.Config.name, BattleLogType.Dead);

        // Kills by a unit with a nonzero ParentUid are credited to that parent.
        if (killer.ParentUid == 0)
        {
            BattleStatisticalManager.GetInstance().SetKillCount(killer.Uid);
        }
        else
        {
            BattleStatisticalManager.GetInstance().SetKillCount(killer.ParentUid);
        }
    }


    //计算受击伤害值 记录战斗过程用于统计累计伤害
    //计算到世界boss模式的伤害值
    public void RecordDamage(float value , UnitPropData attacker , SkillConfig config = null)
    {
        if (config != null)
        {
            BattleApp.Instance.AddBattleLog(attacker.Config.name + " 使用 " + config.name + " 对 " + m_Self.AttributeComp.Prop.Config.name + " 造成了 " + value.ToString() + " 点伤害", BattleLogType.Damage);
        }
        else
        {
            BattleApp.Instance.AddBattleLog(attacker.Config.name + " 对 " + m_Self.AttributeComp.Prop.Config.name + " 造成了 " + value.ToString() + " 点伤害", BattleLogType.Damage);
        }

        #region 维护与单位生命值伤害场景数据
        // Clamping happens after logging, so a value of -5 still shows as -5 in the log but adds 0
        // to every total.
        if (value < 0)
        {
            value = 0;
        }

        // UnitStateComponent also clears FallAccumulatedDmg every two seconds outside Fall and on
        // each fall hit.
        FallAccumulatedDmg += value;
        WhenHurtAccumulatedDmg += value;
        Hp2CdDamageRecord += value;
        // Always the direct attacker's uid, even when the output damage below is credited to its
        // parent.
        m_LastAttackerUid = attacker.Uid;
        #endregion

        //战斗统计数据的存储
        m_Data.ReceiveDamage += value;
        m_Data.LastAttackedSkill = config;

        if (attacker.ParentUid == 0)
        {
            BattleStatisticalManager.GetInstance().SetOutputDamage(value, m_LastAttackerUid);
        }
        else
        {
            BattleStatisticalManager.GetInstance().SetOutputDamage(value, attacker.ParentUid);
        }

        //世界Boss模式下刷新对Boss造成的伤害
        if (BattleApp.BattleModel == (int)EnumLibrary.PVEType.WORLD_BOSS
            && this.m_Data.Side == UnitSideType.Right)
        {
            // Only damage taken by right-side units refreshes the world boss display; the float
            // total is truncated to int, so 99.9 shows as 99.
            BattleUIManager.Instance.RefreshWorldBossDamage((int)m_Data.ReceiveDamage);
        }
    }

    //计算治疗值 记录战斗
    public void RecordCure(float value, UnitPropData curer)
    {
        //战斗统计累加
        BattleApp.Instance.AddBattleLog(curer.Config.name + " 恢复了 " + m_Self.AttributeComp.Prop.Config.name + " " + value.ToString() + " 点生命值", BattleLogType.Cure);

        // Unlike RecordDamage, cure values are not clamped; a negative value goes into the log and
        // is passed on unchanged.
        if (curer.ParentUid == 0)
        {
            BattleStatisticalManager.GetInstance().SetCureValue(value, curer.Uid);
        }
        else
        {
            BattleStatisticalManager.GetInstance().SetCureValue(value, curer.ParentUid);
        }
    }

    //统计吸收伤害数据  
    public void AbsorbHurt(float value)
    {
        TotalAbsorbHurt += value;
    }

    public void Destroy()
    {
        Destroy(this);
    }
}
