/*
 * Wraps one UI panel GameObject with its UIPanel, BaseLua and BaseUIView components, and drives
 * its show, hide, depth registration and tweens. createPanel builds the wrapper and reparents the
 * object, then Init binds the view and registers the panel tree with UIManager once. When a view
 * exists and IsClose is false, show and hide only call the view's ShowView or CloseView; the
 * activation steps run when IsClose is true or there is no view. ShowTween borrows a shared grey
 * backdrop into GreyPanel, and GreyPlayComplete returns it to CacheManager once the scale-in ends.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using KKUnityExtend;


public class CPanel
{
	#region members
	public GameObject mPanelObj;
	public UIPanel mPanel;
	public string mModelName;
	public BaseLua mBaseLua;
	private int mGroup = 0;

	#endregion
	
	#region properties

	/// <summary>
	/// False when either the object or its UIPanel is missing, even if the object itself is active.
	/// </summary>
	public bool visiable
	{
		get 
		{
			if (mPanelObj == null || mPanel == null)
				return false;

            return mPanelObj.activeSelf;
		}
    }
	
	/// <summary>
	/// CPanelManager finds panels by this value, so renaming the object changes how it is looked
	/// up. After Dispose it reads as an empty string.
	/// </summary>
	public string name
	{
        get {
            if (mPanelObj != null)
            {
                return mPanelObj.name;
            }
            return string.Empty;
        }
		
		set
		{
            if (mPanelObj != null)
            {
                mPanelObj.name = value;
            }
		}
	}

    public BaseUIView ViewManager;
    /// <summary>
    /// Makes Init register the child panels with UIManager only on its first call.
    /// </summary>
    private bool IsInit;
    private List<string> CurLoadAtalasList;

    /// <summary>
    /// 当界面的显示是采用动态灰色背景时的灰色背景Object 增加绝对安全保证的strong指针
    /// </summary>
    public GameObject GreyPanel;

    private bool IsFirstOnShow = true;

	#endregion
	
	#region function
    /// <summary>
    /// Returns null for a null object, and a missing UIPanel or BaseLua is stored as null. A null
    /// parent falls back to the manager's UIRoot; if that is also null, SnapTo leaves the object
    /// where it is.
    /// </summary>
    public static CPanel createPanel(GameObject go, GameObject parent, int group = 0)
    {
        if (go == null)
        {
            return null;
        }

        UIPanel panel = go.GetComponent<UIPanel>();
        BaseLua _lua = go.GetComponent<BaseLua>();

        CPanel Result = new CPanel();
        Result.mGroup = group;
        Result.mPanelObj = go;
        Result.mPanel = panel;
        Result.mBaseLua = _lua;

        if (parent == null)
        {
            parent = CPanelManager.Instance.UIRoot;
        }
        SnapTo(go, parent);

        return Result;
    }

	/// <summary>
	/// ViewManager is fetched again on every call. When the view does not use depth sorting, mPanel
	/// is taken back out of UIManager right after AddChildPanel registered it. This matches Alert,
	/// which only brings depth-sorted panels to the front.
	/// </summary>
	public void Init()
	{
        ViewManager = mPanelObj.GetComponent<BaseUIView>();
        if (ViewManager != null)
        {
            ViewManager.PanelManager = this;
        }

        if (!IsInit)
        {
            AddChildPanel();
            IsInit = true;
        }

		if (mBaseLua != null)
		{
            mBaseLua.initBaseLua();
		}
        
        if (null != ViewManager && !ViewManager.IsDepthSort && mPanel != null)
        {
            UIManager.GetInstance().RemoveUIPanel(mPanel);
        }
	}

    public void show(bool IsClose = false)
    {
        Alert(IsClose);
    }

    private void Alert(bool IsClose)
    {
        if (!IsClose && ViewManager != null)
        {
            ViewManager.ShowView();
            return;
        }

        if (null != mPanel)
        {
            if (null == ViewManager || ViewManager.IsDepthSort)
            {
                UIManager.GetInstance().FrontPanelAndRefresh(mPanel);
            }
        }

        // Plays only on a hidden-to-shown change, because IsShow is read here before it is set
        // below.
        if (null != ViewManager && !ViewManager.IsShow && null != UIViewEffect.Instance)
        {
            UIViewEffect.Instance.Play();
        }

        if(null != ViewManager)
        {
            ViewManager.IsShow = true;
        }

        mPanelObj.SetActive(true);

		//  在界面显示前执行自定义的操作
		if (mBaseLua != null)
            mBaseLua.OnShow();

        if (null != ViewManager && ViewManager.IsNeedTopCheck)
        {
            UIManager.GetInstance().SendNotification("GET_VIEW_TOP", ViewManager.GetModelName());
        }

        #region 背景灰白图
        // Keeps the borrowed backdrop one step under the panel; for example, panel depth 10 puts
        // the backdrop at 9.
        if (GreyPanel != null)
        {
            UIPanel pan = GreyPanel.GetComponent<UIPanel>();
            pan.depth = mPanel.depth - 1;
        }
        #endregion 
    }

    /// <summary>
    /// Mirrors show: with a view and IsClose false it only calls CloseView. Otherwise
    /// BaseLua.OnHide runs before deactivation. Afterwards, if this view uses top checking, the
    /// model that UIManager reports as top gets a VIEW_TOP notification.
    /// </summary>
    public void hide(bool IsClose = false)
    {
        if (!IsClose && ViewManager != null)
        {
            ViewManager.CloseView();
            return;
        }

        if(null != ViewManager && ViewManager.IsShow && null != UIViewEffect.Instance)
        {
            UIViewEffect.Instance.Play();
        }

        if(null != ViewManager)
        {
            ViewManager.IsShow = false;
        }
        // 在界面隐藏前执行自定义的操作
        if (mBaseLua != null)
        {
            mBaseLua.OnHide();
        }
        mPanelObj.SetActive(false);

        string CurTopModelName = UIManager.GetInstance().GetCurTopModelName();
        if (CurTopModelName != null && null != ViewManager && ViewManager.IsNeedTopCheck)
        {//发送事件每个界面都要有哪个界面就开启
            UIManager.GetInstance().SendNotification(CurTopModelName, "VIEW_TOP", null);
        }
    }

    // 隐藏动画
    public void HideTween(TweenerCallBack.TweenCallBack HideCall)
    {
        // The backdrop is hidden, then every active child except Backdrop_Grey shrinks to 0.01
        // scale over 0.2 seconds. Only the first of these tweens carries HideCall, so if no child
        // qualifies HideCall never runs. Without a backdrop the whole panel object shrinks
        // instead.
        if (null != GreyPanel)
        {
            iTween _Itween = GreyPanel.GetComponent<iTween>();
            if (null != _Itween)
            {
            }
            GreyPanel.SetActive(false);  //为保险起见先把背景隐藏掉

            int iChildCount = mPanelObj.transform.childCount;
            bool HasTween = false;
            for (int i = 0; i < iChildCount; ++i)
            {
                Transform _ChildTrans = mPanelObj.transform.GetChild(i);
                if (_ChildTrans.name != "Backdrop_Grey" && _ChildTrans.transform.gameObject.activeSelf)     //有背景图的永远不做动画了
                {
                    if (!HasTween)
                    {
                        TweenerCallBack.TweenCallBack _tweenCallBack = delegate(GameObject Go)
                        {
                            HideCall(Go);
                        };
                        TweenerManager.GetInstance().AddTweener(_ChildTrans.gameObject, TweenerManager.Hash("scale", TweenerManager.Hash("scaleX", 0.01, "scaleY", 0.01, "time", 0.2f, "Method", "easeInBack", "OnComplete", _tweenCallBack)));
                        HasTween = true;
                    }
                    else
                    {
                        TweenerManager.GetInstance().AddTweener(_ChildTrans.gameObject, TweenerManager.Hash("scale", TweenerManager.Hash("scaleX", 0.01, "scaleY", 0.01, "time", 0.2f, "Method", "easeInBack")));
                    }
                }
            }
        }
        else
        {
            TweenerCallBack.TweenCallBack _tweenCallBack = delegate(GameObject Go)
            {
                HideCall(Go);
            };
            TweenerManager.GetInstance().AddTweener(mPanelObj, TweenerManager.Hash("scale", TweenerManager.Hash("scaleX", 0.01, "scaleY", 0.01, "time", 0.2f, "Method", "easeInBack", "OnComplete", _tweenCallBack)));
        }
    }

    // 显示动画
    public void ShowTween(TweenerCallBack.TweenCallBack ShowCall)
    {
        // 根据背景图进行进入动画减低GPU负担～～
        bool _HasGreyPanel = false;
        // If the panel has its own Backdrop_Grey child, that child is hidden and a shared grey
        // panel fades to alpha 1 in 0.1 seconds, one depth below the panel; GreyPlayComplete then
        // scales the panel in. Otherwise the panel starts at 0.01 scale and grows to 1 over 0.4
        // seconds before ShowCall runs.
        GameObject _GreyPanel = UIManager.GetInstance().GetChildByName(mPanelObj, "Backdrop_Grey", false);
        if (null != _GreyPanel)
        {
            _HasGreyPanel = true;
            _GreyPanel.SetActive(false);
        }

        if (_HasGreyPanel)
        {
            TweenerCallBack.TweenCallBack _tweenCallBack = delegate(GameObject Go)
            {
                GreyPlayComplete(Go, ShowCall);
            };
            GreyPanel = UIManager.GetInstance().GetGreyPanel();
            UIPanel _UIPanel = GreyPanel.GetComponent<UIPanel>();
            _UIPanel.depth = mPanel.depth - 1;
            TweenerManager.GetInstance().AddTweener(GreyPanel, TweenerManager.Hash("alpha", TweenerManager.Hash("alpha", 1, "time", 0.1f, "Method", "easeInBack", "OnComplete", _tweenCallBack)));
        }
        else
        {
            mPanelObj.transform.localScale = new Vector3(0.01f, 0.01f, 1);
            TweenerManager.GetInstance().AddTweener(mPanelObj, TweenerManager.Hash("scale", TweenerManager.Hash("scaleX", 1, "scaleY", 1, "time", 0.4f, "Method", "easeOutBack", "OnComplete", ShowCall)));
        }
    }

    /// <summary>
    /// When the scale-in completes, the shared backdrop goes back to CacheManager as CACHE_UI and
    /// GreyPanel is cleared. The panel's own Backdrop_Grey is shown again before ShowCall runs.
    /// </summary>
    private void GreyPlayComplete(GameObject Obj, TweenerCallBack.TweenCallBack ShowCall)
    {
        mPanelObj.SetActive(true);
        mPanelObj.transform.localScale = new Vector3(0.01f, 0.01f, 1f);

        TweenerCallBack.TweenCallBack _tweenCallBack = delegate(GameObject Go)
        {
            CacheManager.Instance.SaveCache(CacheType.CACHE_UI, GreyPanel);
            GreyPanel = null;
            GameObject _GreyPanel = UIManager.GetInstance().GetChildByName(mPanelObj, "Backdrop_Grey", false);
            _GreyPanel.SetActive(true);

            if (null != ShowCall)
            {
                ShowCall(Go);
            }
        };

        // Re-applies depth minus one on every tween update, so the backdrop stays right under the
        // panel. The null check covers the completion callback clearing GreyPanel.
        TweenerCallBack.TweenCallBack _defaultCallBack = delegate(GameObject Go)
        {
            if (null != GreyPanel)
            {
                UIPanel _UIPanel = GreyPanel.GetComponent<UIPanel>();
                _UIPanel.depth = mPanel.depth - 1;
            }
        };

        if (null != GreyPanel)
        {
            TweenerManager.GetInstance().AddTweener(mPanelObj, TweenerManager.Hash("scale", TweenerManager.Hash("scaleX", 1, "scaleY", 1, "time", 0.4f, "Method", "easeOutBack", "OnComplete", _tweenCallBack, "OnUpdate", _defaultCallBack)));
        }
        else
        {
            TweenerManager.GetInstance().AddTweener(mPanelObj, TweenerManager.Hash("scale", TweenerManager.Hash("scaleX", 1, "scaleY", 1, "time", 0.4f, "Method", "easeOutBack", "OnComplete", _tweenCallBack)));
        }
    }

    /// <summary>
    /// Removes mPanel from UIManager, re-adds the whole sorted tree and brings the panel to the
    /// front.
    /// </summary>
    public void RefreshPanelDepth()
    {
        if (null != mPanel)
        {
            UIManager.GetInstance().RemoveUIPanel(mPanel);
        }

        AddChildPanel();

        UIManager.GetInstance().FrontPanelAndRefresh(mPanel);
    }

    protected void PlayComplete(GameObject Go)
    {
    }

    /// <summary>
    /// 添加所有子面板进行管理
    /// </summary>
    public void AddChildPanel()
    {
        // GetComponentsInChildren includes the root's own UIPanel, so it is filtered out. The rest
        // are sorted deepest first and mPanel is put at the head: child depths 3, 7, 5 give
        // mPanel, 7, 5, 3.
        UIPanel[] _UIPanelArray = mPanelObj.GetComponentsInChildren<UIPanel>();
        List<UIPanel> _UIPanelList = new List<UIPanel>();
        //不把自己算进去=-=～～
        for (int i = 0; i < _UIPanelArray.Length; ++i)
        {
            if (_UIPanelArray[i] != mPanel)
            {
                _UIPanelList.Add(_UIPanelArray[i]);
            }
        }
        _UIPanelList.Sort(SortByPriority);
        _UIPanelList.Insert(0, mPanel);

        if (_UIPanelList.Count > 0)
        {
            UIManager.GetInstance().AddUIPanel(_UIPanelList);
        }
    }

    /// <summary>
    /// 按深度从高到低排序
    /// </summary>
    private int SortByPriority(UIPanel first, UIPanel second)
    {
        // Puts the deeper panel first. List.Sort is not stable, so panels with equal depths may
        // come out in any order.
        if (first.depth > second.depth)
        {
            return -1;
        }
        else if (first.depth < second.depth)
        {
            return 1;
        }
        return 0;
    }


    /// <summary>
    /// Setting transform.parent keeps the world transform. Local scale and position are therefore
    /// saved first and restored after, so the object keeps its local layout under the new parent.
    /// </summary>
    private static void SnapTo(GameObject obj, GameObject parent)
    {
        if (parent == null)
            return;

        Vector3 scale = obj.transform.localScale;
        Vector3 pos = obj.transform.localPosition;

        obj.transform.parent = parent.transform;
        obj.transform.localScale = scale;
        obj.transform.localPosition = pos;
    }
	
	/// <summary>
	/// Unity defers Destroy to the end of the frame. The Lua binding, view and atlas list are
	/// released here as well.
	/// </summary>
	public void Dispose()
	{
        if (mPanelObj != null)
        {
            UnityEngine.GameObject.Destroy(mPanelObj);
        }

		mPanelObj = null;
		mPanel = null;

        if (mBaseLua != null)
        {
            mBaseLua.Dispose();
        }
        
        mBaseLua = null;
        ViewManager = null;
        if (null != CurLoadAtalasList)
        {
            CurLoadAtalasList.Clear();
        }
        CurLoadAtalasList = null;
	}
	#endregion
}
