/*
 * Singleton loading overlay that shows progress text beside a loading object and runs a
 * background-index timer until login starts.
 */
using UnityEngine;

public class UpgradeTips : MonoBehaviour{
    public GameObject m_LoadingSpine;
    public UILabel m_Text;
    public UITexture m_bg;

    /// <summary>
    /// Set in Awake and cleared in OnDestroy, so Instance is null outside this component's
    /// lifetime.
    /// </summary>
    private static UpgradeTips m_Instance;
    private bool m_IsShow = false;

    private bool m_login = false;
    private float m_bgChangeCDT = 45;
    private int m_curImageIdx = 1;

    private bool m_isUpgrade = true;

    public static UpgradeTips Instance
    {
        get { return m_Instance; }
    }

    void Awake()
    {
        m_Instance = this;
    }

    void OnDestroy()
    {
        m_Instance = null;
    }

    void Update()
    {
        // After startLogin, the countdown stops. Until then, each expiry cycles the index 1, 2, 3,
        // 4, 1 and restarts the timer at 45 s in upgrade mode or 5 s otherwise.
        if (m_login)
        {
            return;
        }

        m_bgChangeCDT -= Time.deltaTime;
        if (m_bgChangeCDT <= 0)
        {
            if (m_isUpgrade)
            {
                m_bgChangeCDT = 45;
            }
            else
            {
                m_bgChangeCDT = 5;
            }

            m_curImageIdx = m_curImageIdx%4+1;
        }

    }


    public void Hide()
    {
        m_IsShow = false;
        m_LoadingSpine.SetActive(false);
        m_Text.gameObject.SetActive(false);
    }

    public void Show()
    {
        m_IsShow = true;
        m_Text.gameObject.SetActive(true);
        m_LoadingSpine.SetActive(true);
    }

    /// <summary>
    /// Shows the overlay first if it is hidden, so callers can set text without calling Show.
    /// </summary>
    public void SetTips(string tips)
    {
        if (!m_IsShow)
        {
            Show();
        }
        m_Text.text = tips;
    }

    public void SetIsUpgrade(bool isUpgrade)
    {
        m_isUpgrade = isUpgrade;
        if (isUpgrade)
        {
            m_bgChangeCDT = 45;
        }
        else
        {
            m_bgChangeCDT = 5;
        }
    }

    /// <summary>
    /// Freezes the cycle in Update and loads the login_bg texture as the background.
    /// </summary>
    public void startLogin()
    {
        m_login = true;
        m_bg.mainTexture = ResManager.GetInstance().ReqUiTexture("login_bg");
    }





}
