/*
 * Keeps the singleton registry of loaded CPanel wrappers, plus the UI root objects and camera the
 * panels attach to. ShowPanel reuses a registered panel by name. Otherwise it loads the prefab,
 * either straight from the asset path or through ResManager, and hands it to GameApp for
 * instantiation. Nothing here registers the result, so panels enter the list only through
 * AddPanel. Lookups are linear scans by GameObject name that return the first match.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using KKUnityExtend;

public class CPanelManager
{
    public delegate void OnAtalasLoad(string ModelName = null, string InfoName = null, object Data = null);
    private static CPanelManager instance;
    #region member

    private GameObject root;
    private Camera _MainUICamera;
    public GameObject MainRoot;
    /// <summary>
    /// 登录UI root，加载之后就不删除
    /// </summary>
    private GameObject m_LoginContainer;
    /// <summary>
    /// 当前已经加载的图集
    /// </summary>
    private List<string> CurLoadAtalasList = new List<string>();

    #endregion

    #region 加载资源

    /// <summary>
    /// 已经加载的面板，加载过的面板会保存在这个列表里面保存的应该不会是副本，副本加载后会被立刻设置成不活跃状态
    /// </summary>
    private BetterList<CPanel> mLoadedWindowList = new BetterList<CPanel>();

    /// <summary>
    /// 查询面板，性能不佳, 查询时间O（n）
    /// 已经处理过面板重名问题，故此处增加约束条件，如果发现重名，立刻返回
    /// </summary>
    public CPanel GetPanelImmediately(string _name)
    {
        if (string.IsNullOrEmpty(_name))
            return null;

        return find(_name);
    }

    /// <summary>
    /// An already loaded panel is simply shown, so ModelName, InfoName and Data only reach the load
    /// path.
    /// </summary>
    public void ShowPanel(string _name, string ModelName = null, string InfoName = null, object Data = null)
    {
        if (string.IsNullOrEmpty(_name))
            return;

        CPanel _panel;
        _panel = find(_name);

        if (_panel != null)
        {
            _panel.show();
            return;
        }

        if (GameApp.IsResourceLoad)
        {
            // For example, the name Bag loads Assets/RawRes/ui/layout2/Bag.prefab directly.
            GameObject PanelObj = UnityEngine.Resources.LoadAssetAtPath<GameObject>("Assets/RawRes/ui/layout2/" + _name + ".prefab");
            receiveObject(PanelObj, ModelName, InfoName, Data);
        }
        else
        {
            // 请求prfeab资源
            ResManager.GetInstance().ReqUI(_name, receiveObject, ModelName, InfoName, Data);
        }
    }

    /// <summary>
    /// Unknown or empty names do nothing. A panel that has a view only gets CloseView from here.
    /// </summary>
    public void HidePanel(string _name)
    {
        CPanel _panel;
        _panel = find(_name);
        if (_panel != null)
            _panel.hide();
    }
    #endregion

    /// <summary>
    /// 查找面板, 面板名称保证不会重复
    /// </summary>
    private CPanel find(string _name)
    {
        // A disposed panel's name is empty, so it never matches a non-empty name.
        if (string.IsNullOrEmpty(_name) || mLoadedWindowList == null)
            return null;

        int _size = this.mLoadedWindowList.size;

        for (int index = 0; index < _size; index++)
        {
            CPanel _panel = this.mLoadedWindowList[index];
            if (_panel.name == _name)
            {
                return _panel;
            }
        }

        return null;
    }

    /// <summary>
    /// 增加面板到加载列表中
    /// </summary>
    public void AddPanel(CPanel Pan)
    {
        // 判断是否重复
        if (mLoadedWindowList.IndexOf(Pan) == -1)
        {
            // IndexOf compares references here, so one wrapper is listed only once, though two
            // wrappers may share a name.
            mLoadedWindowList.Add(Pan);
        }

    }

    private void receiveObject(GameObject obj, string ModelName = null, string InfoName = null, object Data = null)
    {
        if (obj == null)
        {
            Debug.LogWarning(obj + "资源不存在");
            return;
        }
        // Instantiation is handed to GameApp, with the three extra arguments passed on unchanged.
        GameApp.Instance.AsyncInstanceGameObject(obj, ModelName, InfoName, Data);
    }

    // 清除所有的UI资源
    public void Clear()
    {
        if (mLoadedWindowList == null)
        {
            return;
        }
        // Every panel is disposed before the list is emptied. The root is then destroyed
        // immediately rather than at the end of the frame.
        foreach (CPanel _panel in mLoadedWindowList)
        {
            _panel.Dispose();
        }
        mLoadedWindowList.Clear();

        if (null != this.UIRoot)
        {
            UnityEngine.GameObject.DestroyImmediate(this.UIRoot);
        }
    }
    #region 面板杂项功能
    private void error(string err)
    {
    }

    /// <summary>
    /// Created lazily on first access; the root and camera are resolved on demand.
    /// </summary>
    public static CPanelManager Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new CPanelManager();
                instance.initRoot();
            }
            return instance;
        }
    }
    #endregion

    #region UIRoot
    //设置主UIroot,登录login时候会调用这个方法
    public void SetMainRoot(GameObject Root)
    {
        MainRoot = Root;
    }
    /// <summary>
    /// A null argument falls back to the scene object named UIRoot. The camera is refreshed only
    /// when a root is found.
    /// </summary>
    public void setRoot(GameObject newRoot = null)
    {
        root = newRoot;
        if (root == null)
        {
            root = GameObject.Find("UIRoot");
        }
        if (null != root)
        {
            MainUICamera = root.GetComponentInChildren(typeof(Camera)) as Camera;
        }
    }

    public GameObject UIRoot
    {
        get
        {
            // Searches the scene only while root is null, which includes after the root object has
            // been destroyed.
            if (root == null)
                root = GameObject.Find("UIRoot");

            return root;
        }
        set
        {
            root = value;
        }
    }

    public GameObject LoginContainer
    {
        get
        {
            return m_LoginContainer;
        }
        set
        {
            m_LoginContainer = value;
        }
    }

    //设置Login界面显示状态
    public void SetLoginActive(bool isShow)
    {
        if (m_LoginContainer != null)
        {
            m_LoginContainer.SetActive(isShow);
        }
    }

    //设置Root Active
    public void SetRootActive(bool IsShow)
    {
        if (root == null)
            return;

        root.SetActive(IsShow);
    }

    public Camera MainUICamera
    {
        get
        {
            // Caches the first Camera found under UIRoot; returns null when there is no root.
            if (_MainUICamera != null)
                return _MainUICamera;
            GameObject uiroot = UIRoot;
            if (null == uiroot)
            {
                return null;
            }

            _MainUICamera = uiroot.GetComponentInChildren(typeof(Camera)) as Camera;

            return _MainUICamera;
        }
        set
        {
            _MainUICamera = value;
        }
    }

    private void initRoot()
    {
    }
    #endregion
}
