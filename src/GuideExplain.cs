/*
 * The UI guide's explain bubble: a panel "GuideExplain" under the UI root with the step's text (label "Tips") on its
 * background sprite ("TipsBg", the step's TipsRes) and the step's dialogue line (label "Dialogue"), placed at the
 * step's position and depth. Built on the first Show; Hide keeps it for the next step, Destroy removes it.
 */
using UnityEngine;

public class GuideExplain
{
    private GameObject m_Root;
    private UIPanel m_Panel;
    private UILabel m_Tips;
    private UISprite m_TipsBg;
    private UILabel m_Dialogue;

    public void Show(string tips, string tipsRes, string dialogue, int x, int y, int depth)
    {
        if (m_Root == null)
        {
            Build();
        }
        GameObject uiRoot = GameObject.Find("UIRoot");
        if (uiRoot != null)
        {
            m_Root.transform.parent = uiRoot.transform;
        }
        m_Root.transform.localPosition = new Vector3(x, y, 0);
        m_Root.transform.localScale = Vector3.one;
        m_Panel.depth = depth;
        m_Tips.text = tips ?? string.Empty;
        m_TipsBg.spriteName = tipsRes ?? string.Empty;
        m_TipsBg.gameObject.SetActive(!string.IsNullOrEmpty(tipsRes));
        m_Dialogue.text = dialogue ?? string.Empty;
        m_Dialogue.gameObject.SetActive(!string.IsNullOrEmpty(dialogue));
        m_Root.SetActive(true);
    }

    public void Hide()
    {
        if (m_Root != null)
        {
            m_Root.SetActive(false);
        }
    }

    public void Destroy()
    {
        if (m_Root != null)
        {
            Object.Destroy(m_Root);
        }
        m_Root = null;
        m_Panel = null;
        m_Tips = null;
        m_TipsBg = null;
        m_Dialogue = null;
    }

    private void Build()
    {
        m_Root = new GameObject("GuideExplain");
        m_Root.SetActive(false);
        m_Panel = m_Root.AddComponent<UIPanel>();
        m_TipsBg = Child("TipsBg").AddComponent<UISprite>();
        m_Tips = Child("Tips").AddComponent<UILabel>();
        m_Dialogue = Child("Dialogue").AddComponent<UILabel>();
    }

    private GameObject Child(string name)
    {
        GameObject go = new GameObject(name);
        go.transform.parent = m_Root.transform;
        go.transform.localPosition = Vector3.zero;
        go.transform.localScale = Vector3.one;
        return go;
    }
}
