/*
 * Loads a fixed list of common resources one at a time, and an outside Update call drives it each
 * frame. Init builds the queue: named bundles, the atlas config, one entry per file indexed under
 * the UI atlas and UI effect folders, the UI prefab bundle, and three bundles whose callbacks hand
 * the loaded AssetBundle to ResManager. Init then starts the first load. Update moves to the next
 * item only once the current one reports IsLoaded. When the queue is empty it calls onFinish and
 * stops.
 */
using UnityEngine;
using System.Collections.Generic;

public class CommonResPreLoadManager
{
    public delegate void OnFinishPreLoad();
    public OnFinishPreLoad onFinish;

    /// <summary>
    /// Items not yet started; Next removes the front item as it starts it, so Count is the number
    /// still waiting.
    /// </summary>
    private List<LoadItem> m_LoadFiles;

    /// <summary>
    /// The item currently loading, polled by Update through IsLoaded.
    /// </summary>
    private LoadItem m_CurLoad;

    private bool m_Runnable = false;
    private bool m_IsBusy = false;

    /// <summary>
    /// Kept as a float so the percentage in Next uses float division instead of integer division.
    /// </summary>
    private float m_TotalCount;

    private string m_Progress;

    public void Init()
    {
        GameApp.Instance.State = GameState.ResLoad;
        m_LoadFiles = new List<LoadItem>();

        m_LoadFiles.Add(new LoadItem("cuyuan1", ResType.UIDependRes, null));
        m_LoadFiles.Add(new LoadItem("CommonScripts1", ResType.UIDependRes, null));
        m_LoadFiles.Add(new LoadItem("CommonShaders", ResType.UIDependRes, null));
        m_LoadFiles.Add(new LoadItem("luaScripts", ResType.ScriptPackage, null));
        // GetResPathAuto returns the persistent copy if the index lists one, else the packaged
        // copy. It indexes ResPathManager's file table, so ResPathManager.Init must already have
        // run.
        m_LoadFiles.Add(new LoadItem(ResPathManager.GetResPathAuto(string.Empty,"AtlasConfig.txt"), ResType.Config, (LoadItem.CallBack)AtlasLibrary.GetInstance().LoadComplete));
        
        Dictionary<string,int> names = ResPathManager.GetAllFileByPath(ResPathManager.UiAtlasPath);
        foreach (string name in names.Keys)
        {
            // Keeps only the text before the first dot, e.g. "main.ab.manifest" becomes "main".
            // Two files that differ only after the first dot give the same name.
            string noExtensionName = name.Split('.')[0];
            m_LoadFiles.Add(new LoadItem(noExtensionName, ResType.UIAtalas, null));
        }

        foreach (string name in ResPathManager.GetAllFileByPath(ResPathManager.UiEffectPath).Keys)
        {
            m_LoadFiles.Add(new LoadItem(name.Split('.')[0], ResType.UIEffectPackage, null));
        }

        m_LoadFiles.Add(new LoadItem("uiPrefab", ResType.UIPackage, null));

        m_LoadFiles.Add(new LoadItem("uiTex", ResType.UITexPackage, (LoadItem.CallBack)delegate(object bundle)
        {
            ResManager.GetInstance().RegisterUITexAB((AssetBundle)bundle);
        }));
        m_LoadFiles.Add(new LoadItem("battleTex", ResType.ModelTexPackage, (LoadItem.CallBack)delegate(object bundle)
        {
            ResManager.GetInstance().RegisterBattleTexAB((AssetBundle)bundle);
        }));
        m_LoadFiles.Add(new LoadItem("audio", ResType.AudioPackage, (LoadItem.CallBack)delegate(object bundle)
        {
            ResManager.GetInstance().RegisterAudioAB((AssetBundle)bundle);
        }));
        // Taken before Next removes the first item, so it counts every entry.
        m_TotalCount = m_LoadFiles.Count;
        this.Next();
        // Set after Next has assigned m_CurLoad, so the first Update never reads a null current
        // item.
        m_Runnable = true;
    }

    public void Update()
    {
        if (m_Runnable && !m_IsBusy)
        {
            if (this.m_CurLoad.IsLoaded)
            {
                if (this.m_LoadFiles.Count > 0)
                {
                    this.Next();
                }
                else
                {
                    if (this.onFinish != null)
                    {
                        this.onFinish();
                        // This is reached only when onFinish is set; otherwise Update keeps
                        // checking every frame.
                        this.m_Runnable = false;
                    }
                }
            }
        }
    }

    private void Next()
    {
        // Update calls this only when Count > 0, and Init calls it after adding several fixed
        // entries, so index 0 exists.
        this.m_CurLoad = this.m_LoadFiles[0];
        this.m_LoadFiles.RemoveAt(0);
        this.m_CurLoad.Load();
        // Progress counts started items, e.g. with 20 items, after the first Next 19 remain: (20 -
        // 19) / 20 * 100 = 5, shown as "5" since f0 keeps no decimals. It reads 100 while the last
        // item is still loading.
        this.m_Progress = ((m_TotalCount - m_LoadFiles.Count) / m_TotalCount * 100f).ToString("f0");
        UpgradeTips.Instance.SetTips("Resource Loading  " + this.m_Progress + "%");
    }

    public void Destroy()
    {
    }
}
