/*
 * Lazy singleton front end for loading: each Req or Download method tags the request with an
 * LResObjectType and passes it to one LLoadManager. The constructor creates a persistent
 * GameObject carrying LResRootScript. That script's coroutines perform the downloads, and its
 * Update drives LLoadManager.Update so tasks can report progress. The typed delegate decides what
 * the callback receives, following the type switch in LLoadTask.
 */
using UnityEngine;
using System;

public class LResources{
	private GameObject m_Root;
	private LResRootScript m_RootScript;
	private LLoadManager m_LoadManager;

	private static LResources m_Instance;
	
	private LResources(){
        m_LoadManager = new LLoadManager();

		// DontDestroyOnLoad keeps this object, and with it every running download coroutine, alive
		// across scene loads.
		m_Root = new GameObject("LResources");
		m_RootScript = m_Root.AddComponent<LResRootScript>();
		GameObject.DontDestroyOnLoad(m_Root);
	}

	public static LResources GetInstance(){
		if (m_Instance == null){
			// LResRootScript.Start calls GetInstance again; Unity defers Start past AddComponent,
			// so m_Instance is assigned by then and no second instance is built.
			m_Instance = new LResources();
		}
		return m_Instance;
	}

	public LResRootScript RootScript{get{return m_RootScript;}}

	public void Update(){
		if(m_LoadManager != null){
			m_LoadManager.Update();
		}
	}

	private void ReqResources(string url, LResObjectType type, Delegate onFinish, Delegate onFailed, Delegate onDownloading){
        m_LoadManager.Load(url, type, onFinish, onFailed, onDownloading);
	}
	
	public void ReqAssetbundle(string url, LOnReqAssetbundleCallback onFinish, LOnFailedCallback onFailed, LOnDownloadingCallback onDownloading){
		ReqResources(url, LResObjectType.Assetbundle, onFinish, onFailed, onDownloading);
	}
	
	/// <summary>
	/// Overloads without failure or progress callbacks pass null, so a failure after all retries
	/// reaches only the manager and no progress is sent.
	/// </summary>
	public void ReqAssetbundle(string url, LOnReqAssetbundleCallback onFinish){
		ReqResources(url, LResObjectType.Assetbundle, onFinish, null, null);
	}
	
	public void DownloadResource(string url, LOnDownloadedCallback onFinish, LOnFailedCallback onFailed, LOnDownloadingCallback onDownloading){
		ReqResources(url, LResObjectType.Download, onFinish, onFailed, onDownloading);
	}
	
	public void DownloadResource(string url, LOnDownloadedCallback onFinish){
		ReqResources(url, LResObjectType.Download, onFinish, null, null);
	}

	/// <summary>
	/// GameObject, Texture, Audio and TextAsset requests all receive the bundle's mainAsset as a
	/// UnityEngine.Object.
	/// </summary>
	public void ReqGameObject(string url, LOnReqGameObjectCallback onFinish, LOnFailedCallback onFailed, LOnDownloadingCallback onDownloading){
		ReqResources(url, LResObjectType.GameObject, onFinish, onFailed, onDownloading);
	}

	public void ReqGameObject(string url, LOnReqGameObjectCallback onFinish){
		ReqResources(url, LResObjectType.GameObject, onFinish, null, null);
	}

	public void ReqTexture(string url, LOnReqTextureCallback onFinish, LOnFailedCallback onFailed, LOnDownloadingCallback onDownloading){
		ReqResources(url, LResObjectType.Texture, onFinish, onFailed, onDownloading);
	}

	public void ReqTexture(string url, LOnReqTextureCallback onFinish){
		ReqResources(url, LResObjectType.Texture, onFinish, null, null);
	}

	public void ReqAudio(string url, LOnReqAudioCallback onFinish, LOnFailedCallback onFailed, LOnDownloadingCallback onDownloading){
		ReqResources(url, LResObjectType.Audio, onFinish, onFailed, onDownloading);
	}

	public void ReqAudio(string url, LOnReqAudioCallback onFinish){
		ReqResources(url, LResObjectType.Audio, onFinish, null, null);
	}

	public void ReqText(string url, LOnReqTextCallback onFinish, LOnFailedCallback onFailed, LOnDownloadingCallback onDownloading){
        ReqResources(url, LResObjectType.Text, onFinish, onFailed, onDownloading);
	}

	public void ReqText(string url, LOnReqTextCallback onFinish){
        ReqResources(url, LResObjectType.Text, onFinish, null, null);
	}

	public void ReqTextAsset(string url, LOnReqTextAssetCallback onFinish, LOnFailedCallback onFailed, LOnDownloadingCallback onDownloading){
        ReqResources(url, LResObjectType.TextAsset, onFinish, onFailed, onDownloading);
	}

	public void ReqTextAsset(string url, LOnReqTextAssetCallback onFinish){
        ReqResources(url, LResObjectType.TextAsset, onFinish, null, null);
	}

	/// <summary>
	/// Scenes reuse the asset bundle callback because LLoadTask hands both types the WWW's
	/// AssetBundle.
	/// </summary>
	public void ReqScene(string url, LOnReqAssetbundleCallback onFinish, LOnFailedCallback onFailed, LOnDownloadingCallback onDownloading){
        ReqResources(url, LResObjectType.Scene, onFinish, onFailed, onDownloading);
	}

	public void ReqScene(string url, LOnReqAssetbundleCallback onFinish){
        ReqResources(url, LResObjectType.Scene, onFinish, null, null);
	}
}
