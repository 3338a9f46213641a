/*
 * Implements PreLoadInterface for the UI stage, but Start resets state and finishes at once: it
 * calls InitMainGame and LoadingManager.OnLoadFinish and reports full progress. Update advances a
 * LoadItem queue one item per frame while an item is current.
 */
using System;
using System.Collections.Generic;
using LuaInterface;
using UnityEngine;


public class UIPreLoadManager : PreLoadInterface 
{
    private List<LoadItem> LoadList;
    private float TotalLoadNum;
    private float LoadedNum;
    private LoadItem CurLoadFile;
    private bool m_IsLuaManifestLoaded;
    private bool m_IsUiManifestLoaded;
    private bool m_IsUiEffectManifestLoaded;

    public UIPreLoadManager()
    {

    }

    public void Update()
    {
        // Does nothing while CurLoadFile is null, the state Clear leaves. After the last item it
        // nulls CurLoadFile before OnLoadFinish, so completion fires once.
        if ( CurLoadFile != null )
        {
            if (CurLoadFile.IsLoaded)
            {
                LoadedNum++;
                if (LoadList.Count > 0)
                {
                    CurLoadFile = LoadList[0];
                    LoadList.RemoveAt(0);
                    CurLoadFile.Load();
                }
                else
                {
                    CurLoadFile = null;
                    OnLoadFinish();
                }
                // Progress is LoadedNum over TotalLoadNum as floats, so 3 of 4 gives 0.75.
                SetProgress(LoadedNum / TotalLoadNum);
            }
        }
    }

    public void OnLoadFinish()
    {
        UIManager.GetInstance().InitMainGame();
        LoadingManager.Instance.OnLoadFinish();
    }

    public void Start()
    {
        Clear();
        OnLoadFinish();
        SetProgress(1);
        return;
    }

    public void SetProgress(float Progress)
    {
        LoadingManager.Instance.SetProgress(Progress);
    }

    public void SetTips(string Val)
    {
        LoadingManager.Instance.SetTips(Val);
    }

    public void Clear()
    {
        LoadList = new List<LoadItem>();
        CurLoadFile = null;
        TotalLoadNum = 0f;
        LoadedNum = 0f;
        m_IsLuaManifestLoaded = false;
        m_IsUiManifestLoaded = false;
        m_IsUiEffectManifestLoaded = false;
    }

    public void Destroy()
    {
        ResManager.GetInstance().ReleaseAssetbundle();
        LoadList.Clear();
        LoadList = null;
    }
    
}
