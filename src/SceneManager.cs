/*
 * The game's scene switcher (the engine's own is UnityEngine.SceneManagement.SceneManager). gotoScene:
 * the login scene loads at once (GameState.Login); any other target goes through the loading scene
 * (GameState.Loading), whose LoadingActive opens the "loading" view; its LoadingManager runs the preload
 * manager for the target (GetCurPreLoadManager: the UI preload for the main scene, the battle preload for
 * any other) and calls PreLoadComplete, which loads the target and sets CurScene and GameState.Lobby
 * (main scene) or GameState.Battle.
 */
using UnityEngine;

public class SceneManager
{
    public string LoginSceneName = "denglu";
    public string LoadingSceneName = "loading";
    public string MainSceneName = "Main";

    private static SceneManager _Instance;

    private string m_CurScene;
    private string m_TargetScene;
    private PreLoadInterface m_PreLoadManager;

    public static SceneManager Instance
    {
        get
        {
            if (_Instance == null)
            {
                _Instance = new SceneManager();
            }
            return _Instance;
        }
    }

    public string CurScene
    {
        get { return m_CurScene; }
    }

    public string TargetScene
    {
        get { return m_TargetScene; }
    }

    public void Init(Transform Parent)
    {
        string Active = UnityEngine.SceneManagement.SceneManager.GetActiveScene().name;
        m_CurScene = string.IsNullOrEmpty(Active) ? LoginSceneName : Active;
        m_TargetScene = m_CurScene;
    }

    public void gotoScene(string SceneName)
    {
        if (string.IsNullOrEmpty(SceneName))
        {
            return;
        }
        m_TargetScene = SceneName;
        m_PreLoadManager = null;
        if (SceneName == LoginSceneName)
        {
            GameApp.Instance.State = GameState.Login;
            LoadTarget();
            return;
        }
        GameApp.Instance.State = GameState.Loading;
        m_CurScene = LoadingSceneName;
        UnityEngine.SceneManagement.SceneManager.LoadScene(LoadingSceneName);
    }

    /// <summary>
    /// The preload manager of the scene being loaded (one per gotoScene).
    /// </summary>
    public PreLoadInterface GetCurPreLoadManager()
    {
        if (m_PreLoadManager == null && !string.IsNullOrEmpty(m_TargetScene) && m_TargetScene != LoginSceneName)
        {
            if (m_TargetScene == MainSceneName)
            {
                m_PreLoadManager = new UIPreLoadManager();
            }
            else
            {
                m_PreLoadManager = new BattlePreLoadManager();
            }
        }
        return m_PreLoadManager;
    }

    public void PreLoadComplete()
    {
        if (GameApp.Instance.State != GameState.Loading)
        {
            return;
        }
        GameApp.Instance.State = m_TargetScene == MainSceneName ? GameState.Lobby : GameState.Battle;
        m_PreLoadManager = null;
        UIManager.GetInstance().SendNotification(ModulesLibs.LOADING, UIManager.CLOSE_VIEW, null);
        LoadTarget();
    }

    private void LoadTarget()
    {
        m_CurScene = m_TargetScene;
        UnityEngine.SceneManagement.SceneManager.LoadScene(m_TargetScene);
    }

    /// <summary>
    /// Forgets the scene state (relogin).
    /// </summary>
    public void Clear()
    {
        m_PreLoadManager = null;
        m_TargetScene = null;
    }
}
