/*
 * A unit's life bar in the battle HUD (made by BattleUIManager.CreateLifeBar): a slider holding the unit's HP rate and
 * a label "name cur/max". While the unit has HP it shows by the side's HpBarDisplayModel: Resident always, WhenHurt
 * for a few seconds after the unit loses HP or after Show(true) (a revive, the end of an active skill), Never not at
 * all. Hide takes it away until the next Show; Pause holds the timer.
 */
using UnityEngine;

public class LifeBar : MonoBehaviour
{
    private const float HURT_SHOW_TIME = 3f;

    private Unit m_Unit;
    private UISlider m_Slider;
    private UILabel m_Label;
    private HpBarDisplayModel m_DisplayModel;
    private float m_LastHp = -1f;
    private float m_ShowTime;       // seconds the bar still shows under WhenHurt
    private bool m_Hidden;
    private bool m_Pause;

    public static LifeBar Create(Unit unit, Transform parent)
    {
        GameObject go = BattleUIManager.NewChild(parent, "LifeBar_" + unit.name);
        LifeBar bar = go.AddComponent<LifeBar>();
        bar.m_Unit = unit;
        bar.m_Slider = go.AddComponent<UISlider>();
        bar.m_Label = BattleUIManager.NewLabel(go.transform, "HP");
        bar.m_DisplayModel = unit.AttributeComp.Prop.InitSide == UnitSideType.Left
            ? BattleApp.Instance.OurSideHpBarDisplayModel : BattleApp.Instance.EnemyHpBarDisplayModel;
        bar.Apply();
        return bar;
    }

    public void Refresh()
    {
        if (m_Unit == null || m_Unit.AttributeComp == null)
        {
            return;
        }
        UnitPropData prop = m_Unit.AttributeComp.Prop;
        float cur = prop.GetRealProp(UnitPropType.CUR_HP);
        float max = prop.GetRealProp(UnitPropType.HP_MAX);
        m_Slider.value = max > 0f ? cur / max : 0f;
        m_Label.text = prop.Config.name + " " + Mathf.CeilToInt(cur) + "/" + Mathf.CeilToInt(max);
        if (m_LastHp >= 0f && cur < m_LastHp && m_DisplayModel == HpBarDisplayModel.WhenHurt)
        {
            m_ShowTime = HURT_SHOW_TIME;
        }
        m_LastHp = cur;
        Apply();
    }

    public void Show(bool force)
    {
        m_Hidden = false;
        if (force)
        {
            m_ShowTime = HURT_SHOW_TIME;
        }
        Apply();
    }

    public void Hide()
    {
        m_Hidden = true;
        Apply();
    }

    public void Pause()
    {
        m_Pause = true;
    }

    public void Resume()
    {
        m_Pause = false;
    }

    public void Destroy()
    {
        m_Unit = null;
        Destroy(gameObject);
    }

    private void Apply()
    {
        bool hasHp = m_Unit != null && m_Unit.AttributeComp != null && m_Unit.AttributeComp.Prop != null
            && m_Unit.AttributeComp.Prop.GetRealProp(UnitPropType.CUR_HP) > 0f;
        bool show = !m_Hidden && hasHp && (m_DisplayModel == HpBarDisplayModel.Resident
            || (m_DisplayModel == HpBarDisplayModel.WhenHurt && m_ShowTime > 0f));
        if (gameObject.activeSelf != show)
        {
            gameObject.SetActive(show);
        }
    }

    void Update()
    {
        if (m_Pause || m_ShowTime <= 0f)
        {
            return;
        }
        m_ShowTime -= Time.deltaTime;
        if (m_ShowTime <= 0f)
        {
            Apply();
        }
    }
}
