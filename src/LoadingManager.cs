/*
 * Loading-screen view that drives a scene preloader: Start fetches SceneManager's current
 * PreLoadInterface and starts it, each update tick calls its Update, and OnLoadFinish reports
 * completion back to SceneManager.
 */
using UnityEngine;

public class LoadingManager : BaseUIView
{
    public static LoadingManager Instance;

    private PreLoadInterface CurPreLoadManager;

    private void Start()
    {
        Instance = this;

        CurPreLoadManager = SceneManager.Instance.GetCurPreLoadManager();
        // With no preloader, it logs the target scene and returns, leaving CurPreLoadManager null
        // so UpdateExcute skips it.
        if (CurPreLoadManager == null)
        {
            UnityEngine.Debug.LogError(SceneManager.Instance.TargetScene + "没设置预加载器");
            return;
        }

       
        CurPreLoadManager.Start();
    }

    public override void InitUI(string modelName)
    {
        IsOpenTweener = false;
        base.InitUI(modelName);        
    }

    protected override void UpdateExcute()
    {
        base.UpdateExcute();

        if (CurPreLoadManager != null)
        {
            CurPreLoadManager.Update();
        }
    }

    public void SetPreloadManager(Component PreloadManager)
    {
        // Adds a fresh component of the same type; the instance that was passed in is not
        // attached.
        gameObject.AddComponent(PreloadManager.GetType());
    }

    public void SetTips(string Val)
    {
        CallLuaFunction("loading_setTips", Val);
    }

    public void SetProgress(float Progress)
    {
        CallLuaFunction("loading_setProgress", Progress);
    }

    public void OnLoadFinish()
    {
        SceneManager.Instance.PreLoadComplete();
    }

    
}
