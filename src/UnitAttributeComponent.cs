/*
 * Holds a unit's property data, obtained from UnitManager in Init, and routes hit-point changes
 * through it. ChangeCurHp applies a delta, then sets the active skill's cooldown rate from the
 * health ratio and, for heroes, refreshes the battle UI. SetCurHp and Born turn an absolute value
 * into a delta for ChangeCurHp. Init must run before any HP method, since each one reads m_Prop.
 */
using UnityEngine;

public class UnitAttributeComponent : MonoBehaviour {

    private Unit m_Self;
    private UnitPropData m_Prop;
    private ActiveSkill m_ActiveSkill;

    /// <summary>
    /// 改变当前血量，这个有动画LifeBar和血量数值变化，对应的会有战斗数值的变化，会触发无双技能CD
    /// </summary>
    /// <param name="changeValue"></param>
    public void ChangeCurHp(float changeValue)
    {
        m_Prop.ChangePropertyValue(UnitPropType.CUR_HP, changeValue);

        float curHp = m_Prop.GetRealProp(UnitPropType.CUR_HP);
        float maxHp = m_Prop.GetRealProp(UnitPropType.HP_MAX);

        // Example: 300 of 1000 gives 0.3; a ratio at or below RedBloodPercent passes 2 to
        // ChangeCdRate, and a higher one passes 1.
        float hpRate = curHp / maxHp;

        if (m_ActiveSkill != null)
        {
            if (hpRate > GlobalConfig.RedBloodPercent)
            {
                m_ActiveSkill.ChangeCdRate(1);
            }
            else
            {
                m_ActiveSkill.ChangeCdRate(2);
            }
        }

        if (m_Self.Type == UnitType.Hero)
        {
            BattleUIManager.Instance.RefreshHP(m_Self, hpRate);
        }
    }

    /// <summary>
    /// 改变生命值会使最大生命值大于当前生命值 
    /// 合击的时候使用
    /// </summary>
    /// <param name="changeValue"></param>
    public void ChangeHpImmediate(float changeValue)
    {
        m_Prop.ChangePropertyValue(UnitPropType.CUR_HP, changeValue);
        float curHp = m_Prop.GetRealProp(UnitPropType.CUR_HP);
        float maxHp = m_Prop.GetRealProp(UnitPropType.HP_MAX);
        // Raises HP_MAX by the overflow so that max equals current; for example, 1200 of 1000 adds
        // 200. No UI or cooldown update happens here.
        if(curHp > maxHp){
            m_Prop.ChangePropertyValue(UnitPropType.HP_MAX, curHp - maxHp);
        }
    }
    
    public void SetCurHp(float value)
    {
        float curHp = m_Prop.GetRealProp(UnitPropType.CUR_HP);
        // A zero delta still goes through ChangeCurHp, so the cooldown rate and hero UI are
        // refreshed.
        ChangeCurHp(value - curHp);
    }

    public void Destroy()
    {
        m_Self = null;
        m_Prop = null;
        GameObject.Destroy(this);
    }

    public UnitPropData Prop
    {
        get
        {
            return m_Prop;
        }
    }

    public void Init(Unit unit, UnitConfig config, UnitSideType side,RoleCardInfo CardInfo)
    {
        m_Self = unit;
        m_Prop = UnitManager.GetInstance().RegisterData(m_Self, config, side, CardInfo);
        m_ActiveSkill = m_Self.SkillComp.GetActiveSkill();
    }
    
	void Update () {

	}

    public void Born()
    {
        float hpMax = m_Prop.GetRealProp(UnitPropType.HP_MAX);
        float curHp = m_Prop.GetRealProp(UnitPropType.CUR_HP);
        // Non-positive HP is rebuilt by setting the base value to max and then calling SetCurHp
        // for the refresh; otherwise the current value is re-set with a zero delta.
        if (curHp <= 0) // 1.怪物并没有设置初始id  2 这个是处理联机的时候过场动画完之后将英雄的动画播放完，之前怪物已经复活的情况
        {
            m_Prop.SetBaseProp(UnitPropType.CUR_HP, hpMax);
            SetCurHp(hpMax);
        }
        else
        {
            SetCurHp(curHp);
        }
    }
}
