/*
 * Downloads one URL with Unity's WWW inside a coroutine hosted on the shared root script, retrying
 * on error. It hands the result to an untyped delegate chosen by resource type. Callbacks run
 * through reflection with the delegate's Method and Target, so their parameter must match the
 * object passed: AssetBundle, byte array, string or the bundle's main asset. On success or final
 * failure the task calls back into its LLoadManager, which destroys it and removes it from the
 * list.
 */
using UnityEngine;
using System.Collections;
using System;

public class LLoadTask{
	private LResRootScript m_RootScript;
	private LLoadManager m_Manger;
	private WWW m_Www = null;
	private LResObjectType m_Type;
	private string m_Url;
	private Delegate m_OnFailedCallback;
	private Delegate m_OnDownloadingCallback;
	private Delegate m_OnFinishCallback;
	private bool m_IsLoaded = false;
	/// <summary>
	/// Retries left after the first attempt: an error with a count above zero decrements it and
	/// restarts, so at most six requests are made before the failure path.
	/// </summary>
	private int m_RetryCount = 5;
	
	public LLoadTask(string url, LResRootScript rootScript, LLoadManager manger, LResObjectType type, Delegate onFinish, Delegate onFailed, Delegate onDownloading){
		m_Url = url;
		m_RootScript = rootScript;
		m_Manger = manger;
		m_Type = type;
		m_OnFinishCallback = onFinish;
		m_OnFailedCallback = onFailed;
		m_OnDownloadingCallback = onDownloading;
	}

    public WWW Www { get { return m_Www; } }

	public void Load(){
		m_RootScript.StartCoroutine(CoroutineWWW(m_Url));
	}

	IEnumerator CoroutineWWW(string url){
		m_Www = new WWW(url);
		yield return m_Www;
		if (string.IsNullOrEmpty(m_Www.error))
		{
			OnFinishHandler(m_Www);
		}
		else if ( m_RetryCount > 0  )
		{
            m_RetryCount--;
			SafeReleaseWWW();
			// Load starts a fresh coroutine; the current one ends after this branch.
			Load();
		}
		else
		{
            OnFailHandler();
		}
	}
	
	private void OnFinishHandler(WWW www){
		m_IsLoaded = true;
		if (m_OnFinishCallback != null)
		{
            if (m_OnFinishCallback.Method != null)
            {
                switch (m_Type)
                {
                    case LResObjectType.Assetbundle:
                    case LResObjectType.Scene:
                        m_OnFinishCallback.Method.Invoke(m_OnFinishCallback.Target, new object[] { www.assetBundle });
                        break;
                    case LResObjectType.Download:
                        m_OnFinishCallback.Method.Invoke(m_OnFinishCallback.Target, new object[] { www.bytes });
                        break;
                    case LResObjectType.Text:
                        m_OnFinishCallback.Method.Invoke(m_OnFinishCallback.Target, new object[] { www.text });
                        break;
                    case LResObjectType.GameObject:
                    case LResObjectType.TextAsset:
                    case LResObjectType.Texture:
                    case LResObjectType.Audio:
                        UnityEngine.Object obj = www.assetBundle.mainAsset;
                        m_OnFinishCallback.Method.Invoke(m_OnFinishCallback.Target, new object[] { obj });
                        break;
                }
            }
		}
		// The manager calls Destroy here, disposing the WWW right after the callback returns.
		m_Manger.OnLoadFinished(this);
	}
	
	private void OnFailHandler(){
		if (m_OnFailedCallback != null)
		{
			m_OnFailedCallback.Method.Invoke(m_OnFailedCallback.Target,new object[]{});
		}
		m_Manger.OnLoadFailed(this);
	}
	
	public void Update(){
		if(m_IsLoaded)
			return;

        // Progress, a 0 to 1 value from WWW, is pushed on each manager tick until success sets
        // m_IsLoaded.
        if (m_OnDownloadingCallback != null && m_Www != null)
        {
            m_OnDownloadingCallback.Method.Invoke(m_OnDownloadingCallback.Target, new object[] { m_Www.progress });
        }
	}
	
	public void Destroy(){
		SafeReleaseWWW();
		m_Url = null;
		m_Manger = null;
	}

	void SafeReleaseWWW()
	{
		if(m_Www!=null)
		{
			m_Www.Dispose();
		}
		m_Www = null;
	}
}
