// Stand-in for the engine's renderer: nothing is drawn; when what the screen shows changes, it is
// written as text: each open panel under a UI root, then each one on its own at the top of the scene (the update
// dialog, the start-up tips), with the text of its visible labels, then the names of its objects that a tap acts on
// (those with a collider or an event listener).
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public static class ScreenText
{
    private static string m_Last = "";

    public static string Describe()
    {
        StringBuilder text = new StringBuilder();
        foreach (UIRoot root in UIRoot.list)
        {
            if (root == null || !root.gameObject.activeInHierarchy)
            {
                continue;
            }
            foreach (Transform child in root.transform)
            {
                Panel(text, child);
            }
        }
        foreach (UIPanel panel in UIPanel.list.ToArray())
        {
            if (panel.transform.parent == null && panel.GetComponent<UIRoot>() == null)
            {
                Panel(text, panel.transform);
            }
        }
        return text.ToString();
    }

    private static void Panel(StringBuilder text, Transform panel)
    {
        if (!panel.gameObject.activeInHierarchy || panel.GetComponent<UIPanel>() == null)
        {
            return;
        }
        text.Append("[panel] ").Append(panel.name);
        foreach (UILabel label in panel.GetComponentsInChildren<UILabel>())
        {
            if (!string.IsNullOrEmpty(label.text))
            {
                text.Append(" | ").Append(label.name).Append(": ").Append(label.text.Replace("\n", " "));
            }
        }
        List<string> touch = new List<string>();
        foreach (Transform t in panel.GetComponentsInChildren<Transform>())
        {
            GameObject go = t.gameObject;
            if ((go.GetComponent<Collider>() != null || go.GetComponent<UIEventListener>() != null) && UICamera.CanReceive(go))
            {
                touch.Add(go.name);
            }
        }
        if (touch.Count > 0)
        {
            text.Append(" | touch: ").Append(string.Join(", ", touch));
        }
        text.Append('\n');
    }

    /// <summary>
    /// Writes the screen when it differs from the last one written.
    /// </summary>
    public static void WriteIfChanged(System.IO.TextWriter output)
    {
        string now = Describe();
        if (now != m_Last)
        {
            m_Last = now;
            output.WriteLine("---- screen ----");
            output.Write(now);
        }
    }

    /// <summary>
    /// The touch stand-in: finds an active object by path, or by name in the panel drawn on top, and clicks it.
    /// </summary>
    public static bool Touch(string name)
    {
        GameObject target = name.Contains("/") ? null : OnTop(name);
        if (target == null)
        {
            target = GameObject.Find(name);
        }
        Input.Tap();
        return target != null && UICamera.Click(target);
    }

    // The active object of that name in the panel drawn last: the highest render queue (by depth, then the panel
    // shown later), as a finger reaches the topmost one.
    private static GameObject OnTop(string name)
    {
        GameObject top = null;
        int topQueue = int.MinValue;
        foreach (UIPanel panel in UIPanel.list.ToArray())
        {
            int queue = panel.renderQueue;
            if (queue <= topQueue || !panel.gameObject.activeInHierarchy)
            {
                continue;
            }
            foreach (Transform t in panel.GetComponentsInChildren<Transform>())
            {
                if (t.name == name && UIPanel.Find(t) == panel)
                {
                    top = t.gameObject;
                    topQueue = queue;
                    break;
                }
            }
        }
        return top;
    }
}
