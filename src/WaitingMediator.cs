/*
 * Mediator for the waiting view. SHOW_VIEW builds the view on first use or reactivates it under
 * the UI root, and CLOSE_VIEW closes it. RELOGIN, which this mediator registers for, clears
 * several managers, tears down mainLuaState.L and reloads Lua through UIManager.
 */
using UnityEngine;


public class WaitingMediator : BaseMediator
{
    protected override void InitMediator()
    {
        NAME = "waiting";
        LUAName = "waiting";
        base.InitMediator();
    }
    protected override void CRegisterAllNotification()
    {
        // Adds RELOGIN to the listened names before the base registration runs.
        PushListenerType("RELOGIN");
        base.CRegisterAllNotification();
    }
    public override void HandleNotification(string InfoName, object Data)
    {
        switch (InfoName)
        {
            case "SHOW_VIEW":
                // On first show, it loads the waiting prefab and wraps it in a CPanel that uses
                // this mediator's Lua name. It keeps the WaitingManager as ViewManager for later
                // shows.
                if (ViewManager == null)
                {
                    GameObject waitingObj = GameTools.LoadUI("waiting", false);
                    waitingObj.name = "waiting";
                    ViewManager = waitingObj.GetComponent<WaitingManager>();
                    ViewManager.PanelManager = CPanel.createPanel(waitingObj, null);
                    ViewManager.PanelManager.mBaseLua.fileName = LUAName;
                    ViewManager.PanelManager.Init();
                    ViewManager.ShowView();
                }
                else
                {
                    // If the view is already visible, it returns, so the running timer isn't reset
                    // and ShowView isn't called again.
                    if (ViewManager.gameObject.activeSelf)
                    {
                        return;
                    }
                    (ViewManager as WaitingManager).CurShowTime = 0;
                    ViewManager.gameObject.SetActive(true);
                    // Reparented under UIRoot and centered before ShowView.
                    ViewManager.gameObject.transform.parent = CPanelManager.Instance.UIRoot.transform;
                    ViewManager.gameObject.transform.localPosition = new Vector3(0, 0, 0);
                    ViewManager.ShowView();
                }
                break;
            case "CLOSE_VIEW":
                if (ViewManager != null)
                {
                    ViewManager.CloseView();
                }
                break;
            case "RELOGIN":

                // Cleanup runs only while mainLuaState.L is set: the managers are cleared first,
                // then L is destroyed and set to null. InitLoadLua runs in both cases.
                if (mainLuaState.L != null)
                {
                    SceneManager.Instance.Clear();                      //SceneMgr
                    GuideUIManager.Instance.Clear();                    //GuideUIManager
                    CPanelManager.Instance.Clear();
                    UIManager.GetInstance().Clear();
                    Leader.Instance.Clear();
                    NorvaniaTimer.Instance.Clear();
                    AlertView.GetInstance().Clear();
                    mainLuaState.L.Destroy();
                    mainLuaState.L = null;
                }

                UIManager.GetInstance().InitLoadLua();
                break;
        }
    }
}
