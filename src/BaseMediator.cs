/*
 * Base of every screen's mediator: the module name (NAME), its Lua file (LUAName), the model object(s)
 * handed to that Lua, the view component (ViewManager) and the messages the module listens to
 * (MessageList). The constructor runs InitMediator, which fills the list through
 * CRegisterAllNotification, so NAME and MessageList can be read right after new.
 * Lua conventions (all optional, a missing function is skipped): after DoFile(LUAName) the module's
 * <LUAName>_SetModelData(models...) receives the model object(s), <LUAName>_ListNotificationInterests()
 * may return a table (or several strings) of further message names to listen to, and every message
 * delivered to the mediator goes on to <LUAName>_HandleNotification(infoName, data).
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using LuaInterface;
using UnityEngine;

public class BaseMediator
{
    public string NAME;
    public string LUAName;
    public object ModelData;
    public BaseUIView ViewManager;
    public List<string> MessageList = new List<string>();

    private bool m_IsInitLua;
    private bool m_IsLoading;
    private bool m_CloseOnLoad;
    private LuaScriptMgr m_LuaState;

    public BaseMediator()
    {
        InitMediator();
    }

    public bool IsInitLua
    {
        get { return m_IsInitLua; }
    }

    /// <summary>
    /// True while the module's panel is being loaded; cleared when its view links itself (BaseUIView.PanelManager).
    /// </summary>
    public bool IsLoading
    {
        get { return m_IsLoading; }
        set { m_IsLoading = value; }
    }

    protected virtual void InitMediator()
    {
        CRegisterAllNotification();
    }

    protected virtual void CRegisterAllNotification()
    {
        PushListenerType(UIManager.SHOW_VIEW);
        PushListenerType(UIManager.CLOSE_VIEW);
    }

    protected void PushListenerType(string InfoName)
    {
        if (!string.IsNullOrEmpty(InfoName) && !MessageList.Contains(InfoName))
        {
            MessageList.Add(InfoName);
        }
    }

    /// <summary>
    /// Loads the module's Lua into the shared state, hands it the model and registers the messages it listens to.
    /// Runs again in a new Lua state (after a relogin); in the same state it does nothing twice.
    /// </summary>
    public void IniLuaRegister()
    {
        LuaScriptMgr L = mainLuaState.L;
        if (m_IsInitLua && m_LuaState == L)
        {
            return;
        }
        m_LuaState = L;
        if (!string.IsNullOrEmpty(LUAName))
        {
            L.DoFile(LUAName, false);

            LuaFunction SetModel = L.GetFunction(LUAName + "_SetModelData");
            if (SetModel != null && ModelData != null)
            {
                object[] Models = ModelData as object[];
                SetModel.Call(Models != null ? Models : new object[] { ModelData });
            }

            LuaFunction Interests = L.GetFunction(LUAName + "_ListNotificationInterests");
            if (Interests != null)
            {
                foreach (object Result in Interests.Call())
                {
                    LuaTable Names = Result as LuaTable;
                    if (Names != null)
                    {
                        foreach (object Name in Names.Values)
                        {
                            if (Name != null)
                            {
                                PushListenerType(Name.ToString());
                            }
                        }
                    }
                    else if (Result != null)
                    {
                        PushListenerType(Result.ToString());
                    }
                }
            }
        }
        UIManager.GetInstance().RegisterObserver(NAME, MessageList);
        m_IsInitLua = true;
    }

    public virtual void HandleNotification(string InfoName, object Data)
    {
        switch (InfoName)
        {
            case UIManager.SHOW_VIEW:
                if (m_CloseOnLoad && CPanelManager.Instance.GetPanelImmediately(GetPrefabName()) != null)
                {
                    // Closed while it was loading: the loaded panel's own SHOW_VIEW closes it instead.
                    m_CloseOnLoad = IsLoading = false;
                    CPanelManager.Instance.HidePanel(GetPrefabName());
                    return;
                }
                if (ViewManager != null && ViewManager.PanelManager != null && ViewManager.PanelManager.mPanelObj != null)
                {
                    ViewManager.ShowView();
                }
                else
                {
                    ViewManager = null;
                    CPanel Panel = CPanelManager.Instance.GetPanelImmediately(GetPrefabName());
                    if (Panel != null && Panel.mPanelObj != null)
                    {
                        IsLoading = false;
                        ViewManager = Panel.ViewManager;
                        Panel.show();
                    }
                    else
                    {
                        // No panel yet, or it was destroyed: (re)load it; once built it sends SHOW_VIEW again.
                        m_CloseOnLoad = false;
                        if (!IsLoading)
                        {
                            IsLoading = true;
                            CPanelManager.Instance.ShowPanel(GetPrefabName(), NAME, InfoName, Data);
                        }
                        return;
                    }
                }
                break;
            case UIManager.CLOSE_VIEW:
                if (ViewManager != null)
                {
                    ViewManager.CloseView();
                }
                else
                {
                    CPanelManager.Instance.HidePanel(GetPrefabName());
                    m_CloseOnLoad = IsLoading;
                }
                break;
        }
        CallLua(InfoName, Data);
    }

    private string GetPrefabName()
    {
        if (NAME != null && ModulesLibs.ModuleToResourceDic.ContainsKey(NAME))
        {
            return ModulesLibs.ModuleToResourceDic[NAME];
        }
        return NAME;
    }

    private void CallLua(string InfoName, object Data)
    {
        if (!m_IsInitLua || m_LuaState == null || string.IsNullOrEmpty(LUAName))
        {
            return;
        }
        LuaFunction Func = m_LuaState.GetFunction(LUAName + "_HandleNotification");
        if (Func != null)
        {
            Func.Call(InfoName, Data);
        }
    }

    /// <summary>
    /// Resets the model(s) for a new game session: calls each model object's InitData().
    /// </summary>
    public void IniData()
    {
        object[] Models = ModelData as object[];
        if (Models == null)
        {
            Models = new object[] { ModelData };
        }
        foreach (object Model in Models)
        {
            if (Model == null)
            {
                continue;
            }
            MethodInfo Init = Model.GetType().GetMethod("InitData", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            if (Init != null)
            {
                Init.Invoke(Model, null);
            }
        }
    }

    public void Dispose()
    {
        ViewManager = null;
        m_IsInitLua = false;
        m_IsLoading = m_CloseOnLoad = false;
        m_LuaState = null;
    }
}
