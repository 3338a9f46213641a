/*
 * The guide's highlight: marks the widgets a step points at (found by name among the shown UI), puts the finger
 * effect ("GuideFinger") on the first of them at the step's effect offset "x,y". Reset removes the marks and the
 * finger. One instance, made by CreateInstance.
 */
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

public class GuideUIMarkednessManager
{
    public static GuideUIMarkednessManager Instance { get; private set; }

    private List<GameObject> m_Marked = new List<GameObject>();
    private GameObject m_Finger;

    public static void CreateInstance()
    {
        if (Instance == null)
        {
            Instance = new GuideUIMarkednessManager();
        }
    }

    /// <summary>
    /// Marks the shown widgets of those names (in place of the earlier marks) and returns how many were found.
    /// </summary>
    public int Mark(List<string> widgetNames, string effPosition)
    {
        Reset();
        GameObject uiRoot = GameObject.Find("UIRoot");
        if (uiRoot == null || widgetNames == null)
        {
            return 0;
        }
        foreach (string name in widgetNames)
        {
            GameObject widget = FindWidget(uiRoot.transform, name);
            if (widget != null)
            {
                m_Marked.Add(widget);
            }
        }
        if (m_Marked.Count > 0)
        {
            m_Finger = new GameObject("GuideFinger");
            m_Finger.transform.parent = m_Marked[0].transform;
            m_Finger.transform.localPosition = ParseOffset(effPosition);
            m_Finger.transform.localScale = Vector3.one;
        }
        return m_Marked.Count;
    }

    public void Reset()
    {
        if (m_Finger != null)
        {
            Object.Destroy(m_Finger);
            m_Finger = null;
        }
        m_Marked.Clear();
    }

    /// <summary>
    /// The active object of that name under root (depth first), or null.
    /// </summary>
    public static GameObject FindWidget(Transform root, string name)
    {
        if (root == null || string.IsNullOrEmpty(name))
        {
            return null;
        }
        for (int i = 0; i < root.childCount; i++)
        {
            Transform child = root.GetChild(i);
            if (!child.gameObject.activeInHierarchy)
            {
                continue;
            }
            if (child.name == name)
            {
                return child.gameObject;
            }
            GameObject found = FindWidget(child, name);
            if (found != null)
            {
                return found;
            }
        }
        return null;
    }

    // "x,y" (or "x,y,z") as a local offset; anything else is no offset.
    private static Vector3 ParseOffset(string text)
    {
        Vector3 offset = Vector3.zero;
        if (string.IsNullOrEmpty(text))
        {
            return offset;
        }
        string[] parts = text.Split(',');
        float value;
        if (parts.Length > 0 && float.TryParse(parts[0], NumberStyles.Float, CultureInfo.InvariantCulture, out value))
        {
            offset.x = value;
        }
        if (parts.Length > 1 && float.TryParse(parts[1], NumberStyles.Float, CultureInfo.InvariantCulture, out value))
        {
            offset.y = value;
        }
        if (parts.Length > 2 && float.TryParse(parts[2], NumberStyles.Float, CultureInfo.InvariantCulture, out value))
        {
            offset.z = value;
        }
        return offset;
    }
}
