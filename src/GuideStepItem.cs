/*
 * One step of the UI guide (table uiguide): which action on which widget completes it, the UI module it runs in,
 * the widgets to mark, and the explain text with its place. Enter (from the guideUI Lua) marks the widgets and shows
 * the text; Evaluate tells GuideUIManager whether an action completes the step; Exit clears what Enter showed.
 */
using System.Collections.Generic;
using UnityEngine;

public class GuideStepItem
{
    // The steps by id.
    public static LuaDictionary dic = new LuaDictionary();

    public int m_id;
    public InteractionTargetType m_targetType;
    public InteractionType m_interactionType;
    public string m_interactionWidgetName;
    public List<string> m_markednessWidgets;
    public string m_effPosition;
    public int m_explainDepth;
    public string m_modelName;
    public int m_dialogueId;
    public int m_positionX;
    public int m_positionY;
    public string m_tips;
    public string m_tipsRes;

    public static void Load()
    {
        dic.Clear();
        foreach (UIGuideItem item in GameData.Instance.UIGuideDictionary.Values)
        {
            GuideStepItem step = new GuideStepItem();
            step.m_id = item.Id;
            step.m_targetType = (InteractionTargetType)item.TargetType;
            step.m_interactionType = (InteractionType)item.InteractionType;
            step.m_interactionWidgetName = item.InteractionWidgetName ?? string.Empty;
            step.m_markednessWidgets = SwitchUtil.Split2String(item.MarkednessWidgets, '#');
            step.m_effPosition = item.EffPoxition;
            step.m_explainDepth = item.ExplainDepth;
            step.m_modelName = item.ModelName ?? string.Empty;
            step.m_dialogueId = item.DialogueId;
            step.m_positionX = item.PositionX;
            step.m_positionY = item.PositionY;
            step.m_tips = item.Tips ?? string.Empty;
            step.m_tipsRes = item.TipsRes ?? string.Empty;
            dic[step.m_id] = step;
        }
    }

    /// <summary>
    /// True when the action completes the step: the same interaction type, on any widget for an Everything/ALL
    /// target, on the step's widget for an Assign target (a CountDown step is completed by time, not by actions).
    /// </summary>
    public bool Evaluate(string widgetName, InteractionType type)
    {
        if (type != m_interactionType)
        {
            return false;
        }
        switch (m_targetType)
        {
            case InteractionTargetType.Everything:
            case InteractionTargetType.ALL:
                return true;
            case InteractionTargetType.Assign:
                return widgetName == m_interactionWidgetName;
            default:
                return false;
        }
    }

    /// <summary>
    /// Marks the step's widgets and shows its explain text (and dialogue line); entering again refreshes both.
    /// </summary>
    public void Enter()
    {
        GuideUIMarkednessManager.CreateInstance();
        GuideUIMarkednessManager.Instance.Mark(m_markednessWidgets, m_effPosition);
        string dialogue = null;
        if (m_dialogueId > 0 && DialogueConfig.dic.ContainsKey(m_dialogueId))
        {
            dialogue = DialogueConfig.dic[m_dialogueId].content;
        }
        GuideUIManager.Instance.GuideExplain.Show(m_tips, m_tipsRes, dialogue, m_positionX, m_positionY, m_explainDepth);
        // The step's widget, if shown, reports its clicks to the guide (no screen's Lua view does it here).
        GameObject uiRoot = GameObject.Find("UIRoot");
        GameObject widget = uiRoot != null ? GuideUIMarkednessManager.FindWidget(uiRoot.transform, m_interactionWidgetName) : null;
        if (widget != null)
        {
            UIEventListener.Get(widget).onClick -= OnWidgetClick;
            UIEventListener.Get(widget).onClick += OnWidgetClick;
        }
    }

    private static void OnWidgetClick(GameObject go)
    {
        GuideUIManager.Instance.InteractionListener(go.name, InteractionType.Click);
    }

    /// <summary>
    /// Clears the marks and hides the explain text.
    /// </summary>
    public void Exit()
    {
        if (GuideUIMarkednessManager.Instance != null)
        {
            GuideUIMarkednessManager.Instance.Reset();
        }
        if (GuideUIManager._Instance != null)
        {
            GuideUIManager._Instance.GuideExplain.Hide();
        }
    }
}
