/*
 * The battle tutorial of the first stage: BattleTutorialController hands it step groups (StepGroupConfig) on battle
 * events, and it walks their steps (StepConfig) in order, on a coroutine of the battle (BattleApp). A step runs its
 * enter handler (for an Assign target once the widget shows, as a battle held before would keep it hidden), shows
 * its dialogue line (DialogueFrame) and marks its widgets, waits for its interaction, then hides the dialogue, clears
 * the marks and runs its exit handler. The interaction: for an Assign target a click (or long
 * press) on the named widget, or the widget showing for Open; for a CountDown target the seconds of the ext key
 * "time" (3 by default, real time); for WaitMsg the battle event named by the widget name; otherwise any tap. A group
 * shown while another runs waits for it. Destroy stops the walk and removes the dialogue.
 */
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

public class TutorialManager
{
    public static TutorialManager Instance { get; private set; }

    private const float DEFAULT_COUNTDOWN = 3f;

    private Queue<StepGroupConfig> m_Pending = new Queue<StepGroupConfig>();
    private bool m_Running;
    // Bumped by Destroy, so that a walk still on its coroutine stops at its next frame.
    private int m_Run;

    private DialogueFrame m_Frame;
    private bool m_NoFrame;

    // The step waiting for its interaction.
    private StepConfig m_Step;
    private bool m_Done;
    private float m_StepStart;
    private UICamera.MouseOrTouch m_Touch;
    private GameObject m_Widget;
    private HashSet<string> m_Messages = new HashSet<string>();

    public static void CreateInstance()
    {
        if (Instance != null)
        {
            Instance.Destroy();
        }
        if (StepConfig.dic.Count == 0)
        {
            StepConfig.Load();
        }
        if (StepGroupConfig.dic.Count == 0)
        {
            StepGroupConfig.Load();
        }
        if (DialogueConfig.dic.Count == 0)
        {
            DialogueConfig.Load();
        }
        Instance = new TutorialManager();
    }

    /// <summary>
    /// Runs the group's steps, at once or after the group that is running.
    /// </summary>
    public void Show(StepGroupConfig group)
    {
        if (group == null)
        {
            return;
        }
        if (m_Running)
        {
            m_Pending.Enqueue(group);
            return;
        }
        BattleApp host = BattleApp.Instance;
        if (host == null)
        {
            return;
        }
        m_Running = true;
        host.StartCoroutine(Walk(group, m_Run));
    }

    /// <summary>
    /// True while the step waits for a click on that widget.
    /// </summary>
    public bool WaitsForClick(GameObject widget)
    {
        return m_Step != null && m_Step.interactionType == InteractionType.Click && m_Widget == widget;
    }

    public void Destroy()
    {
        m_Run++;
        m_Running = false;
        m_Pending.Clear();
        Unhook();
        m_Step = null;
        if (GuideUIMarkednessManager.Instance != null)
        {
            GuideUIMarkednessManager.Instance.Reset();
        }
        if (m_Frame != null)
        {
            m_Frame.Hide();
            m_Frame.Destroy();
            m_Frame = null;
            GameObject uiRoot = GameObject.Find("UIRoot");
            Transform frame = uiRoot != null ? uiRoot.transform.Find("DialogueFrame") : null;
            if (frame != null)
            {
                Object.Destroy(frame.gameObject);
            }
        }
        if (Instance == this)
        {
            Instance = null;
        }
    }

    private IEnumerator Walk(StepGroupConfig group, int run)
    {
        while (group != null)
        {
            foreach (int id in group.steps)
            {
                StepConfig step;
                if (!StepConfig.dic.TryGetValue(id, out step))
                {
                    continue;
                }
                Enter(step);
                while (run == m_Run && Waiting(step))
                {
                    yield return null;
                }
                if (run != m_Run)
                {
                    yield break;
                }
                Leave(step);
            }
            group = m_Pending.Count > 0 ? m_Pending.Dequeue() : null;
        }
        m_Running = false;
    }

    private void Enter(StepConfig step)
    {
        m_Step = step;
        m_Done = false;
        m_Widget = null;
        m_StepStart = Time.unscaledTime;
        m_Touch = UICamera.currentTouch;
        if (step.interactionType == InteractionType.WaitMsg && m_Messages.Add(step.interactionWidgetName ?? string.Empty))
        {
            LEventManager.GetInstance().AddEventListener(step.interactionWidgetName ?? string.Empty, OnMessage);
        }
        if (step.targetType != InteractionTargetType.Assign)
        {
            MakeHandler(step.enterHandler).Handle(step);
        }
        DialogueConfig dialogue;
        if (step.dialogueId > 0 && DialogueConfig.dic.TryGetValue(step.dialogueId, out dialogue) && Frame() != null)
        {
            m_Frame.Show(dialogue);
        }
        Mark(step);
    }

    private void Leave(StepConfig step)
    {
        Unhook();
        m_Step = null;
        if (m_Frame != null)
        {
            m_Frame.Hide();
        }
        if (GuideUIMarkednessManager.Instance != null)
        {
            GuideUIMarkednessManager.Instance.Reset();
        }
        MakeHandler(step.exitHandler).Handle(step);
    }

    // True while the step still waits for its interaction.
    private bool Waiting(StepConfig step)
    {
        if (m_Done)
        {
            return false;
        }
        if (step.interactionType == InteractionType.WaitMsg)
        {
            return true;
        }
        switch (step.targetType)
        {
            case InteractionTargetType.CountDown:
                return Time.unscaledTime - m_StepStart < CountDown(step);
            case InteractionTargetType.Assign:
                if (m_Widget == null)
                {
                    GameObject uiRoot = GameObject.Find("UIRoot");
                    GameObject widget = uiRoot != null
                        ? GuideUIMarkednessManager.FindWidget(uiRoot.transform, step.interactionWidgetName) : null;
                    if (widget == null)
                    {
                        return true;
                    }
                    MakeHandler(step.enterHandler).Handle(step);
                    if (step.interactionType == InteractionType.Open)
                    {
                        return false;
                    }
                    m_Widget = widget;
                    UIEventListener listener = UIEventListener.Get(widget);
                    listener.onClick += OnClick;
                    listener.onLongPress += OnLongPress;
                    Mark(step);
                }
                return true;
            default:
                return UICamera.currentTouch == m_Touch;
        }
    }

    private void OnClick(GameObject go)
    {
        if (m_Step != null && m_Step.interactionType == InteractionType.Click)
        {
            m_Done = true;
        }
    }

    private void OnLongPress(GameObject go, int state)
    {
        if (m_Step != null && m_Step.interactionType == InteractionType.LongPress && state == UIEventListener.LONG_PRESS_TOGGLE)
        {
            m_Done = true;
        }
    }

    private void OnMessage(LEvent e)
    {
        if (m_Step != null && m_Step.interactionType == InteractionType.WaitMsg && e.EventType == m_Step.interactionWidgetName)
        {
            m_Done = true;
        }
    }

    private void Unhook()
    {
        if (m_Widget != null)
        {
            UIEventListener listener = m_Widget.GetComponent<UIEventListener>();
            if (listener != null)
            {
                listener.onClick -= OnClick;
                listener.onLongPress -= OnLongPress;
            }
            m_Widget = null;
        }
    }

    private static void Mark(StepConfig step)
    {
        GuideUIMarkednessManager.CreateInstance();
        GuideUIMarkednessManager.Instance.Mark(step.markednessWidgets, null);
    }

    // The dialogue frame, made on first use; null (once reported) when its prefab is missing.
    private DialogueFrame Frame()
    {
        if (m_Frame == null && !m_NoFrame)
        {
            try
            {
                m_Frame = new DialogueFrame();
            }
            catch (System.NullReferenceException)
            {
                m_NoFrame = true;
                Debug.LogWarning("TutorialManager: no DialogueFrame prefab (or one without its parts), dialogues are not shown");
            }
        }
        return m_Frame;
    }

    private static float CountDown(StepConfig step)
    {
        string text;
        float seconds;
        if (step.ext != null && step.ext.TryGetValue("time", out text)
            && float.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds))
        {
            return seconds;
        }
        return DEFAULT_COUNTDOWN;
    }

    private static Handler MakeHandler(HandleType type)
    {
        switch (type)
        {
            case HandleType.PauseHandler:
                return new PauseHandler();
            case HandleType.ResumeHandler:
                return new ResumeHandler();
            case HandleType.EngFullHandler:
                return new EngFullHandler();
            default:
                return new NothingHandler();
        }
    }
}
