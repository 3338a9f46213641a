/*
 * The debug panel of a battle (GameApp.IsDebugModel only), under the battle UI root: a button per hero that fires its
 * active skill, an auto-battle switch, and the battle log (AddBattleLog logs each line and shows the newest on the
 * label). Update marks each hero's button with its skill's readiness and hides the buttons of the fallen.
 */
using System.Collections.Generic;
using UnityEngine;

public class BattleTestManager
{
    private GameObject m_Panel;
    private UILabel m_LogLabel;
    private Dictionary<Unit, GameObject> m_SkillButtons = new Dictionary<Unit, GameObject>();

    /// <summary>
    /// The panel gets its own UIPanel under root, with a single label that shows the latest log
    /// line.
    /// </summary>
    public BattleTestManager(Transform root)
    {
        m_Panel = BattleUIManager.NewChild(root, "BattleTest");
        m_Panel.AddComponent<UIPanel>();
        m_LogLabel = BattleUIManager.NewLabel(m_Panel.transform, "Log");
    }

    /// <summary>
    /// Must run once the left heroes exist, and only once. A second call would add the same heroes
    /// again, and Dictionary.Add throws on a key already present.
    /// </summary>
    public void InitSkillButton()
    {
        foreach (Unit unit in UnitManager.GetInstance().GetInitLeftHeros())
        {
            // A per-iteration copy, so each button's delegate captures its own hero. Under older
            // C# rules a foreach variable is shared by all closures.
            Unit hero = unit;
            // Config id plus stance keeps the names apart when two heroes share a config.
            GameObject button = BattleUIManager.NewChild(m_Panel.transform, "TestSkill_" + hero.AttributeComp.Prop.Config.id + "_" + hero.Stance);
            BattleUIManager.NewLabel(button.transform, "Label");
            UIEventListener.Get(button).onClick = delegate(GameObject go)
            {
                if (hero != null && hero.SkillComp != null && hero.SkillComp.GetActiveSkill() != null)
                {
                    hero.SkillComp.TriggerActiveSkill();
                }
            };
            m_SkillButtons.Add(hero, button);
        }
        GameObject auto = BattleUIManager.NewChild(m_Panel.transform, "TestAutoBattle");
        UILabel autoLabel = BattleUIManager.NewLabel(auto.transform, "Label");
        autoLabel.text = "auto off";
        UIEventListener.Get(auto).onClick = delegate(GameObject go)
        {
            if (BattleApp.Instance.IsAutoBattle)
            {
                BattleApp.Instance.CloseAutoBattle();
            }
            else
            {
                BattleApp.Instance.OpenAutoBattle();
            }
            // The label is read back from BattleApp after the toggle, so it shows the resulting
            // state rather than a locally flipped one.
            autoLabel.text = BattleApp.Instance.IsAutoBattle ? "auto on" : "auto off";
        };
    }

    public void AddBattleLog(string content, BattleLogType type)
    {
        // The enum value prints as its name inside the brackets, ahead of the content.
        string line = "[" + type + "] " + content;
        Debuger.Log(line);
        if (m_LogLabel != null)
        {
            // Each call overwrites the label, so earlier lines remain only in Debuger's log.
            m_LogLabel.text = line;
        }
    }

    public void Update()
    {
        foreach (KeyValuePair<Unit, GameObject> pair in m_SkillButtons)
        {
            Unit hero = pair.Key;
            bool alive = hero != null && hero.StateComp != null && hero.StateComp.LifeState == UnitLifeState.Living;
            // SetActive is called only on a change. The buttons of fallen heroes are hidden and
            // then skipped.
            if (pair.Value.activeSelf != alive)
            {
                pair.Value.SetActive(alive);
            }
            if (!alive)
            {
                continue;
            }
            ActiveSkill skill = hero.SkillComp.GetActiveSkill();
            // Shows the cooldown as a floored ratio. For example, CurCD 3 with cdTimeLength 12
            // gives "25%". The 0.001 floor keeps a zero cooldown length from dividing by zero.
            string text = hero.AttributeComp.Prop.Config.name + (skill == null ? "" : skill.IsActive ? " ready" : " " + Mathf.FloorToInt(100f * skill.CurCD / Mathf.Max(skill.Config.cdTimeLength, 0.001f)) + "%");
            UILabel label = pair.Value.GetComponentInChildren<UILabel>();
            // The text is assigned only when it differs from what the label already shows.
            if (label.text != text)
            {
                label.text = text;
            }
        }
    }
}
