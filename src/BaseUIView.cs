/*
 * Base of every screen's view component (the "Manager" on the screen's prefab). CPanel.Init assigns
 * PanelManager: the view then runs InitUI once (module name = the panel's Lua file name) and links itself
 * to its module's mediator. ShowView/CloseView go through the panel's show/hide, with the scale/alpha
 * open and close tweens when IsOpenTweener, and a closed view whose IsDestroy is set is destroyed.
 */
using System;
using LuaInterface;
using UnityEngine;

/// <summary>
/// Keeps the view's open state in step with its panel, and keeps its module's mediator pointing at
/// it. A show clears any pending close and, once the open tween ends (or at once without tweens),
/// sends SHOW_VIEW_FINISHED to the module. A close runs the hide tween only for a visible, active
/// view. m_IsClosing makes repeated closes wait for one tween and lets a later ShowView cancel that
/// close. Without a panel object, show and close only toggle the GameObject.
/// </summary>
public class BaseUIView : MonoBehaviour
{
    public bool IsDestroy = true;
    public bool IsOpenTweener = true;
    public bool IsDepthSort = true;
    public bool IsNeedTopCheck = true;

    private bool m_IsShow;
    private bool m_IsInitUI;
    private bool m_IsClosing;
    private string m_ModelName;
    private CPanel m_PanelManager;

    public bool IsShow
    {
        get { return m_IsShow; }
        set { m_IsShow = value; }
    }

    public CPanel PanelManager
    {
        get { return m_PanelManager; }
        // Setting null only clears the field. Any other panel relinks the mediator every time
        // (clearing its IsLoading), while InitUI runs only on the first assignment.
        set
        {
            m_PanelManager = value;
            if (value == null)
            {
                return;
            }
            string ModelName = GetPanelModelName();
            if (!m_IsInitUI)
            {
                m_IsInitUI = true;
                InitUI(ModelName);
            }
            LinkMediator(ModelName);
        }
    }

    /// <summary>
    /// Module name: the one InitUI was given, else the owning panel's Lua file name.
    /// </summary>
    public string GetModelName()
    {
        // The last name found is cached in m_ModelName, so the name is still returned once the
        // panel has no Lua file name.
        string Name = GetPanelModelName();
        if (!string.IsNullOrEmpty(Name))
        {
            m_ModelName = Name;
        }
        return m_ModelName;
    }

    public virtual void InitUI(string modelName)
    {
        if (!string.IsNullOrEmpty(modelName))
        {
            m_ModelName = modelName;
        }
    }

    private void Update()
    {
        UpdateExcute();
    }

    protected virtual void UpdateExcute()
    {
    }

    public virtual void OnApplicationQuit()
    {
    }

    public void ShowView()
    {
        // Cancels a close whose hide tween is still running: its callback sees false and skips
        // FinishClose.
        m_IsClosing = false;
        if (m_PanelManager == null || m_PanelManager.mPanelObj == null)
        {
            IsShow = true;
            gameObject.SetActive(true);
            return;
        }
        // Read before show(true) so that an already visible view does not replay the open tween.
        // With tweens on, it then sends no SHOW_VIEW_FINISHED either.
        bool WasShown = IsShow && gameObject.activeSelf;
        m_PanelManager.show(true);
        if (!IsOpenTweener)
        {
            OnShowTweenFinish(gameObject);
        }
        else if (!WasShown)
        {
            m_PanelManager.ShowTween(OnShowTweenFinish);
        }
    }

    private void OnShowTweenFinish(GameObject Go)
    {
        string ModelName = GetModelName();
        // Nothing is sent before UIManager is initialised or when no module name is known.
        if (!string.IsNullOrEmpty(ModelName) && UIManager.GetInstance().IsInit)
        {
            UIManager.GetInstance().SendNotification(ModelName, UIManager.SHOW_VIEW_FINISHED, null);
        }
    }

    public void CloseView()
    {
        if (m_PanelManager == null || m_PanelManager.mPanelObj == null)
        {
            IsShow = false;
            gameObject.SetActive(false);
            return;
        }
        // A hidden or inactive view closes at once, since no tween would run its callback.
        if (IsOpenTweener && IsShow && gameObject.activeInHierarchy)
        {
            // A second CloseView during the tween is ignored; the first tween's callback finishes
            // the close.
            if (m_IsClosing)
            {
                return;
            }
            m_IsClosing = true;
            m_PanelManager.HideTween(delegate(GameObject Go)
            {
                // False here means ShowView ran during the tween, so the view stays open.
                if (m_IsClosing)
                {
                    m_IsClosing = false;
                    FinishClose();
                }
            });
        }
        else
        {
            FinishClose();
        }
    }

    private void FinishClose()
    {
        CPanel Panel = m_PanelManager;
        // A panel already disposed or without its object is left alone, so a late tween callback
        // does nothing.
        if (Panel == null || Panel.mPanelObj == null)
        {
            return;
        }
        Panel.hide(true);
        if (IsDestroy)
        {
            // The mediator is unlinked only if it still holds this view, so its next SHOW_VIEW
            // reloads the panel instead of using a disposed one.
            BaseMediator Mediator = GetMediator(GetModelName());
            if (Mediator != null && Mediator.ViewManager == this)
            {
                Mediator.ViewManager = null;
            }
            if (Panel.mPanel != null)
            {
                UIManager.GetInstance().RemoveUIPanel(Panel.mPanel);
            }
            Panel.Dispose();
        }
    }

    /// <summary>
    /// Calls the global Lua function of that full name; a missing function is skipped.
    /// </summary>
    protected void CallLuaFunction(string FuncName, params object[] Args)
    {
        LuaFunction Func = mainLuaState.L.GetFunction(FuncName);
        if (Func == null)
        {
            return;
        }
        if (Args == null)
        {
            Func.Call();
        }
        else
        {
            Func.Call(Args);
        }
    }

    private string GetPanelModelName()
    {
        if (m_PanelManager == null)
        {
            return null;
        }
        string Name = m_PanelManager.mBaseLua != null ? m_PanelManager.mBaseLua.fileName : null;
        if (string.IsNullOrEmpty(Name))
        {
            return null;
        }
        // Only the last path part is kept: "ui/bag/BagPanel" gives "BagPanel".
        string[] Parts = Name.Split('/');
        return Parts[Parts.Length - 1];
    }

    private void LinkMediator(string ModelName)
    {
        BaseMediator Mediator = GetMediator(ModelName);
        if (Mediator != null)
        {
            Mediator.ViewManager = this;
            Mediator.IsLoading = false;
        }
    }

    private static BaseMediator GetMediator(string ModelName)
    {
        // Before UIManager is initialised there is no mediator to link or unlink.
        if (string.IsNullOrEmpty(ModelName) || !UIManager.GetInstance().IsInit)
        {
            return null;
        }
        return UIManager.GetInstance().GetMediatorByModuleName(ModelName);
    }
}
