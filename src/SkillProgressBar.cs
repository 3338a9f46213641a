/*
 * The guide (casting) bar of a unit's active skill in the battle HUD (made by BattleUIManager.CreateSkillProgressBar):
 * Show(time) fills its slider from 0 to 1 over time seconds while the unit is not paused, then hides it; it also hides
 * when the unit stops casting (the skill was broken).
 */
using UnityEngine;

public class SkillProgressBar : MonoBehaviour
{
    private Unit m_Unit;
    private UISlider m_Slider;
    private UILabel m_Label;
    private float m_Time;
    private float m_PassTime;

    public static SkillProgressBar Create(Unit unit, Transform parent)
    {
        GameObject go = BattleUIManager.NewChild(parent, "SkillBar_" + unit.name);
        SkillProgressBar bar = go.AddComponent<SkillProgressBar>();
        bar.m_Unit = unit;
        bar.m_Slider = go.AddComponent<UISlider>();
        bar.m_Label = BattleUIManager.NewLabel(go.transform, "Skill");
        go.SetActive(false);
        return bar;
    }

    public void Show(float time)
    {
        m_Time = time;
        m_PassTime = 0f;
        m_Slider.value = 0f;
        BaseSkill skill = m_Unit != null ? m_Unit.CastingSkill : null;
        m_Label.text = skill != null ? skill.Config.name : string.Empty;
        gameObject.SetActive(true);
    }

    void Update()
    {
        if (m_Unit == null || m_Unit.Transform == null || m_Unit.CastingSkill == null)
        {
            gameObject.SetActive(false);
            return;
        }
        if (m_Unit.IsPause)
        {
            return;
        }
        m_PassTime += Time.deltaTime;
        m_Slider.value = m_Time > 0f ? Mathf.Clamp01(m_PassTime / m_Time) : 1f;
        if (m_PassTime >= m_Time)
        {
            gameObject.SetActive(false);
        }
    }
}
