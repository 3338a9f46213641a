/*
 * Places a buff zone at a point in the world. Every m_Interval seconds it selects units around its
 * own x/z position and either applies its buff to them or resets the buff they already have. Init
 * must run before the first Update, because Trigger uses the selector, configs and transform that
 * Init stores. The zone ends through AreaBuffObjectManager.RemoveAreaBuff, either when m_LifeTime
 * runs out or when the absorb totals reported by its buffs reach the maximum.
 */
using UnityEngine;
using System.Collections.Generic;

public class AreaBuffObject : MonoBehaviour
{
    /// <summary>
    /// When true, Update returns at once, so neither timer advances and nothing triggers.
    /// </summary>
    public bool m_IsPause;
    /// <summary>
    /// Level given to each newly added buff; Init overwrites the default of 1.
    /// </summary>
    private int AreaLevel=1;
    private UnitPropData m_OwnerData;               // 技能释放者的数据
    private TargetSelectorConfig m_SelectorConfig;  // 目标选择器配置
    private TargetSelector m_Selector;              // 选择器
    public int m_BuffId;                           // buff id
    private SkillConfig m_SkillConfig;              // 技能配置
    private Effect m_Effect;                        // buff特效

    public float m_Interval;                        // 扣血间隔
    public float m_IntervalPass;                    // 间隔Buff触发时长

    public float m_LifeTime;                        // persist life time     持续时间
    public float m_LifeTimePass;                    // 已经过的时间

    /// <summary>
    /// Sum of the values reported through ReceiveInfo by the buffs this zone added.
    /// </summary>
    public float TotalAbsorbValue;
    /// <summary>
    /// Taken from the first extra argument of ReceiveInfo; while it is 0 or below, absorption never
    /// ends the zone.
    /// </summary>
    public float MaxAbsorbValue;


    private Transform m_Transform;

    /// <summary>
    /// Destroys only this component, not its GameObject; the manager's remove methods call it after
    /// dropping it from their list.
    /// </summary>
    public void Destroy()
    {
        m_OwnerData = null;
        m_SelectorConfig = null;
        m_Selector = null;
        m_Transform = null;
        if(m_Effect!=null)
            EffectManager.GetInstance().Remove(m_Effect); // 移除特效
        GameObject.Destroy(this);
    }


    /// <summary>
    /// A lifeTime of 0 means the zone never expires by time; selectorConfig must not be null, since
    /// its aOEType picks the selector.
    /// </summary>
    public void Init(UnitPropData ownerData, SkillConfig skillConfig, TargetSelectorConfig selectorConfig, float interval, int buffId, Effect effect = null,float lifeTime=0,int Level=1)
    {
        m_OwnerData = ownerData;
        m_SkillConfig = skillConfig;
        m_SelectorConfig = selectorConfig;
        m_LifeTime = lifeTime;
        m_LifeTimePass = 0;
        m_BuffId = buffId;

        m_Interval = interval;
        m_IntervalPass = 0;

        m_Transform = transform;
        m_Effect = effect;
        AreaLevel = Level;
        
        m_Selector = Factory.CreateTargetSelector(m_SelectorConfig.aOEType); // 设置目标选择类型
    }


    void Start()
    {

    }


    void Update()
    {
        if (m_IsPause)
        {
            return;
        }

        m_IntervalPass += Time.deltaTime;
        // The first trigger waits until more than m_Interval has passed, and the reset to 0 drops
        // any overshoot: with interval 1 and 0.3 s frames it fires on the fourth frame (1.2 > 1).
        if (m_IntervalPass > m_Interval)
        {
            Trigger();
            m_IntervalPass = 0;
        }

        if (m_LifeTime != 0)
        {
            m_LifeTimePass += Time.deltaTime;
            if (m_LifeTimePass > m_LifeTime)
            {
                AreaBuffObjectManager.GetInstance().RemoveAreaBuff(this);
            }
        }
    }


    /// <summary>
    /// 触发
    /// </summary>
    private void Trigger()
    {
        Buff buff;
        // Targets are searched around the zone's position projected onto the x/z plane.
        List<Unit> selectedTargets = m_Selector.Select(m_SelectorConfig, m_OwnerData, m_SkillConfig, new Vector2(m_Transform.position.x, m_Transform.position.z), null);

        foreach (Unit target in selectedTargets)
        {
            // A target that already has the buff only has its m_DurationTime set to 0 rather than
            // receiving a second copy.
            if (target.BuffComp.IsContains(m_BuffId))
            {
                buff = target.BuffComp.GetBuffById(m_BuffId);
                buff.m_DurationTime = 0;
            }
            else
            {
                // Only buffs created here are subscribed to ReceiveInfo; if Add returns null,
                // nothing is subscribed.
                buff = target.BuffComp.Add(m_BuffId, m_OwnerData.Uid, AreaLevel, 0);
                if (buff != null)
                {                   
                    buff.OnSendInfo += ReceiveInfo;
                }
            }
        }
        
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
    /// The first element of Params must be a boxed float; reports of 30 then 25 with a max of 50
    /// give 55 and remove the zone.
    /// </summary>
    public void ReceiveInfo(float value,params object[] Params)
    {
        if (Params.Length>0)
        {
            MaxAbsorbValue = (float)Params[0];
        }
        TotalAbsorbValue += value;
        if (TotalAbsorbValue>=MaxAbsorbValue&&MaxAbsorbValue>0)
        {
            AreaBuffObjectManager.GetInstance().RemoveAreaBuff(this);
        }
    }



}
