/*
 * Lazy singleton that instantiates the tips_dialog prefab from Resources once and leaves it
 * inactive. It then forwards Show and Hide to the prefab's TipsDialog component and tracks a shown
 * flag. IsShow only reflects calls made through this class.
 */
using UnityEngine;

public class TipsDialogManager
{
    private static TipsDialogManager m_Instance;
    private TipsDialog m_TipsDialog;
    /// <summary>
    /// Set by Show and cleared by Hide; it starts false.
    /// </summary>
    private bool m_IsShow;

    private TipsDialogManager()
    {
        GameObject res = Resources.Load<GameObject>("misc/prefab/tips_dialog");
        GameObject go = Object.Instantiate(res) as GameObject;
        m_TipsDialog = go.GetComponent<TipsDialog>();
        go.SetActive(false);
    }
    
    /// <summary>
    /// 获取是否显示
    /// </summary>
    public bool IsShow
    {
        get { return m_IsShow; }
    }

    /// <summary>
    /// 获取实例
    /// </summary>
    public static TipsDialogManager GetInstance()
    {
        // Created on the first request, so the prefab is loaded and instantiated then, not at
        // startup.
        if (m_Instance == null)
        {
            m_Instance = new TipsDialogManager();
        }

        return m_Instance;
    }

    /// <summary>
    /// 显示
    /// </summary>
    public void Show(string title, string content, string buttonTitle, System.Action callback)
    {
        m_IsShow = true;
        m_TipsDialog.Show(title, content, buttonTitle, callback);
    }

    /// <summary>
    /// 隐藏
    /// </summary>
    public void Hide()
    {
        m_IsShow = false;
        m_TipsDialog.Hide();
    }
}
