/*
 * Connects an NGUI-based UI object to Lua global functions run by the shared LuaScriptMgr.
 * initBaseLua loads the script named after the object and calls its Start function. Widget events
 * wired through registerWidget or AddEvent then reach private handlers, which call Lua functions
 * named prefix + "_" + event name with the GameObject and any extra data. Item managers, scroll
 * text managers and popup menus report created items back, and each item gets its own click, press
 * and drag-drop forwarding. C# delegates and Lua function names are kept in per-instance lists and
 * invoked by index or name, while a static table lets Lua callbacks added with AddEventCallBack be
 * removed again.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using LuaInterface;
using UnityEngine;

public class BaseLua : MonoBehaviour
{
    /// <summary>
    /// Signature of the argument-less C# callbacks that Lua triggers through invokeCsMethod0, by
    /// their position in method0List.
    /// </summary>
    public delegate void CsMethod0();

    /// <summary>
    /// Three-argument form, invoked through invokeCsMethod3; the int, string and object are passed
    /// through unchanged.
    /// </summary>
    public delegate void CsMethod3(int arg0, string arg1, object arg2);

    /// <summary>
    /// Script path set before initBaseLua; that method cuts it down to its last '/' segment and
    /// uses it as the Lua name prefix.
    /// </summary>
    [HideInInspector] public string fileName;

    private LuaTable env;
    /// <summary>
    /// Shared Lua state taken from mainLuaState on first init; while it is null, CallMethod returns
    /// without calling anything.
    /// </summary>
    private LuaScriptMgr L;
    /// <summary>
    /// Leading part of every Lua function name built by the event handlers; set to fileName by
    /// initBaseLua and replaced by each registerWidget call.
    /// </summary>
    private string prefix;
    private bool isInit;
    private UIPanel MainPanel;

    /// <summary>
    /// A delegate's position in this list is the id that invokeCsMethod0 takes.
    /// </summary>
    public BetterList<CsMethod0> method0List = new BetterList<CsMethod0>(); //用来存储被绑定到lua里面的c#方法，使lua能够执行C#的某些功能
    public BetterList<CsMethod3> method3List = new BetterList<CsMethod3>(); //用来存储被绑定到lua里面的c#方法，使lua能够执行C#的某些功能
    /// <summary>
    /// Lua function suffixes registered by bindLuaFun; invokeLuaFun only calls names found here.
    /// </summary>
    public BetterList<string> funList = new BetterList<string>();
    private BetterList<BaseItemManager> ItemMgrList = new BetterList<BaseItemManager>();
    private BetterList<TextScrollMgr> TextMgrList = new BetterList<TextScrollMgr>();
    private BetterList<PopupMenu> PopupMenuList = new BetterList<PopupMenu>();

    private static Dictionary<string, int> nu;
    private static Dictionary<string, int> nv;
    private static Dictionary<string, int> nw;

    bool IsLoadOnce = true;
    /// <summary>
    /// Time of the last accepted click per object, used by OnClick and OnPressClick to drop rapid
    /// repeats.
    /// </summary>
    private Dictionary<GameObject, float> ClickTimeDic = new Dictionary<GameObject, float>();

    /// <summary>
    /// Extra value per clicked object; when one is present, OnClick passes it to Lua as a second
    /// argument.
    /// </summary>
    private Dictionary<GameObject, object> ObjectClickInfo = new Dictionary<GameObject, object>();

    /// <summary>
    /// Shared by all instances: each entry is {GameObject, event type, Lua callback, wrapping
    /// delegate}, so RemoveEventCallBack can unsubscribe the exact delegate instance that was
    /// added.
    /// </summary>
    private static readonly List<object[]> eventCallBacks = new List<object[]>();

    private void Start()
    {
    }

    /// <summary>
    /// Runs once per component, since isInit blocks repeats. L must be set before fixScreen and the
    /// Start call, because CallMethod returns silently while it is null. Example: fileName
    /// "UI/Bag/BagPanel" becomes "BagPanel", the script is loaded only if UIManager has no mediator
    /// for "BagPanel", and Lua's BagPanel_Start(gameObject) is called.
    /// </summary>
    public void initBaseLua()
    {
        if (isInit == false)
        {
            isInit = true;
            if (L == null)
            {
                L = mainLuaState.L;
            }

            string[] s = fileName.Split('/');
            fileName = s[s.Length - 1];

            // The shortened file name doubles as the module name for this lookup.
            if (UIManager.GetInstance().GetMediatorByModuleName(fileName) == null)
            {
                L.DoFile(fileName, false);
            }

            MainPanel = transform.GetComponent<UIPanel>();
            prefix = fileName;

            fixScreen();

            GameTools.initTxt(gameObject);
            CallMethod(new object[]
            {
                gameObject
            }, fileName + "_Start");
        }
    }

    /// <summary>
    /// Looks up a global Lua function by name and calls it. A missing Lua state or missing function
    /// is silently ignored, so scripts only need to define the handlers they use. A null objs calls
    /// the function with no arguments; otherwise each array element becomes one Lua argument.
    /// </summary>
    public void CallMethod(object[] objs, string name)
    {
        if (L == null)
        {
            return;
        }

        LuaFunction lf = L.GetFunction(name);
        if (lf == null)
        {
            return;
        }

        if (objs != null)
        {
            lf.Call(objs);
        }
        else
        {
            lf.Call();
        }
    }

    /// <summary>
    /// Wires several named children at once from comma-separated lists, pairing names and types by
    /// position. For example, "btnOk,slider" with "OnClick,UISlider" subscribes the click handler
    /// on btnOk and the slider handler on slider. Children are searched under Parent if it is
    /// given, otherwise under this object. The call also overwrites prefix, so every later Lua
    /// callback from this component uses _prefix.
    /// </summary>
    public void registerWidget(string nameList, string typeList, string targetList, string _prefix,
        GameObject Parent = null)
    {
        prefix = _prefix;
        string[] nameArray = nameList.Split(',');
        string[] typeArray = typeList.Split(',');
        string[] targetArray = targetList.Split(',');
        // Mismatched counts log an error and wire nothing.
        if (nameArray.Length != typeArray.Length)
        {
            Debug.LogError("the count of widget name do not the same as the type!");
            return;
        }

        int count = nameArray.Length;

        // An empty name list splits into one empty string; it is treated as nothing to register.
        if (count == 1 && String.IsNullOrEmpty(nameArray[0]))
        {
            return;
        }

        GameObject childGo = null;
        for (int i = 0; i < count; i++)
        {
            if (Parent == null)
            {
                childGo = UIManager.GetInstance().GetChildByName(gameObject, nameArray[i], true);
            }
            else
            {
                childGo = UIManager.GetInstance().GetChildByName(Parent, nameArray[i], true);
            }

            AddEvent(childGo, typeArray[i], prefix);
        }
    }

    /// <summary>
    /// Subscribes one handler for EventType on Target. OnClick, OnPress and OnLongPress go through
    /// UIEventListener and need no component. Every other type is also the name of the component
    /// fetched here and cast in the switch. Each call adds another subscription, so registering the
    /// same target twice makes its handler fire twice. A type name with no case in the switch adds
    /// nothing.
    /// </summary>
    public void AddEvent(GameObject Target, string EventType, string _prefix, object ExtParam = null)
    {
        GameObject target = Target;
        Component component = null;
        EventDelegate ed = null;
        EventDelegate.Parameter[] ParameterLua = null;

        if (target != null && EventType != "OnClick" && EventType != "OnPress" && EventType != "OnLongPress")
        {
            component = target.GetComponent(EventType);

            if (component == null)
            {
                Debuger.LogWarning(Target.name + " Can not find component \"" + EventType + "\".");
            }
        }

        if (target == null)
        {
            return;
        }

        switch (EventType)
        {
            case "UIButton":
            case "OnClick":
                // A non-null ExtParam is stored, or replaces the stored one, for OnClick to pass
                // along. A null one keeps an existing key but sets its value to null, so Lua then
                // receives go and null.
                if (ExtParam != null)
                {
                    if (!ObjectClickInfo.ContainsKey(Target))
                        ObjectClickInfo.Add(Target, ExtParam);
                    else
                        ObjectClickInfo[Target] = ExtParam;
                }
                else
                {
                    if (ObjectClickInfo.ContainsKey(Target))
                        ObjectClickInfo[Target] = ExtParam;
                }

                UIEventListener.Get(target).onClick += OnClick;
                break;
            case "OnPress":
                UIEventListener.Get(target).onPress += OnPress;
                break;
            case "OnLongPress":
                UIEventListener.Get(target).onLongPress += OnLongPress;
                break;
            case "UISlider":
                // The one-element parameter array makes NGUI call OnUISliderChange with the target
                // GameObject; the tween and toggle cases below follow the same pattern with their
                // own handlers.
                ed = new EventDelegate(this, "OnUISliderChange");
                ParameterLua = new EventDelegate.Parameter[1];
                ParameterLua[0] = new EventDelegate.Parameter(target, string.Empty);
                ed.parameters = ParameterLua;
                EventDelegate.Add(((UISlider) component).onChange, ed);
                break;
            case "UIPopupList":
                ed = new EventDelegate(this, "OnUIPopupListChange");
                ParameterLua = new EventDelegate.Parameter[1];
                ParameterLua[0] = new EventDelegate.Parameter(target, string.Empty);
                ed.parameters = ParameterLua;
                EventDelegate.Add(((UIPopupList) component).onChange, ed);
                break;
            case "TweenPosition":
                ed = new EventDelegate(this, "OnTweenPositionFinished");
                ParameterLua = new EventDelegate.Parameter[1];
                ParameterLua[0] = new EventDelegate.Parameter(target, string.Empty);
                ed.parameters = ParameterLua;
                EventDelegate.Add(((TweenPosition) component).onFinished, ed);
                break;
            case "TweenScale":
                ed = new EventDelegate(this, "OnTweenScaleFinished");
                ParameterLua = new EventDelegate.Parameter[1];
                ParameterLua[0] = new EventDelegate.Parameter(target, string.Empty);
                ed.parameters = ParameterLua;
                EventDelegate.Add(((TweenScale) component).onFinished, ed);
                break;
            case "TweenAlpha":
                ed = new EventDelegate(this, "OnTweenAlphaFinished");
                ParameterLua = new EventDelegate.Parameter[1];
                ParameterLua[0] = new EventDelegate.Parameter(target, string.Empty);
                ed.parameters = ParameterLua;
                EventDelegate.Add(((TweenAlpha) component).onFinished, ed);
                break;
            case "UIToggle":
                ed = new EventDelegate(this, "OnUIToggleChange");
                ParameterLua = new EventDelegate.Parameter[1];
                ParameterLua[0] = new EventDelegate.Parameter(target, string.Empty);
                ed.parameters = ParameterLua;
                EventDelegate.Add(((UIToggle) component).onChange, ed);
                break;
            // These components report their built items through a callback. They are kept in a
            // list so that callback can find its component again by name.
            case "BaseItemManager":
                BaseItemManager itemMgr = (BaseItemManager) component;
                itemMgr.mRegItemMgr = OnBaseItemManagerLoaded;
                ItemMgrList.Add(itemMgr);
                break;
            case "TextScrollMgr":
                TextScrollMgr textMgr = (TextScrollMgr) component;
                textMgr.mRegItemMgr = OnTextScrollMgrLoaded;
                TextMgrList.Add(textMgr);
                break;
            case "PopupMenu":
                PopupMenu popupMenu = (PopupMenu) component;
                popupMenu.mRegCell = OnPopupCellAdded;
                PopupMenuList.Add(popupMenu);
                break;
        }
    }

    /// <summary>
    /// Static, so Lua can attach a LuaFunction to any object without a BaseLua instance. The
    /// wrapper passes the target and then the whole Params array as one argument, not spread out;
    /// OnLongPress also passes the state int. The wrapper is recorded in eventCallBacks because
    /// only that same delegate instance can be removed later. Other event types do nothing.
    /// </summary>
    public static void AddEventCallBack(GameObject Go, string EventType, object CallBack, params object[] Params)
    {
        switch (EventType)
        {
            case "OnClick":
                UIEventListener.VoidDelegate del = delegate(GameObject Target)
                {
                    (CallBack as LuaFunction).Call(new object[]
                    {
                        Target,
                        Params
                    });
                };
                UIEventListener.Get(Go).onClick += del;
                eventCallBacks.Add(new object[] {Go, EventType, CallBack, del});
                break;
            case "OnLongPress":
                UIEventListener.IntDelegate lps = delegate(GameObject Target, int state)
                {
                    (CallBack as LuaFunction).Call(new object[]
                    {
                        Target,
                        state,
                        Params
                    });
                };
                UIEventListener.Get(Go).onLongPress += lps;
                eventCallBacks.Add(new object[] {Go, EventType, CallBack, lps});
                break;
        }
    }

    /// <summary>
    /// Unsubscribes the wrapper that AddEventCallBack recorded for the same object, type and
    /// callback. If no entry matches, the lookup yields null, and removing null from an event
    /// leaves it unchanged.
    /// </summary>
    public static void RemoveEventCallBack(GameObject go, string eventType, object callBack, params object[] Params)
    {
        switch (eventType)
        {
            case "OnClick":
                UIEventListener.VoidDelegate del = TakeEventCallBack(go, eventType, callBack) as UIEventListener.VoidDelegate;
                UIEventListener.Get(go).onClick -= del;
                break;
            case "OnLongPress":
                UIEventListener.IntDelegate lps = TakeEventCallBack(go, eventType, callBack) as UIEventListener.IntDelegate;
                UIEventListener.Get(go).onLongPress -= lps;
                break;
        }
    }

    /// <summary>
    /// Finds the first entry whose object is the same instance, whose type string is equal and
    /// whose callback is Equal. It removes that entry from the shared list and returns its
    /// delegate, or returns null when nothing matches. Only one entry is removed per call, so a
    /// callback added twice needs two removals.
    /// </summary>
    private static Delegate TakeEventCallBack(GameObject go, string eventType, object callBack)
    {
        for (int i = 0; i < eventCallBacks.Count; i++)
        {
            object[] entry = eventCallBacks[i];
            if (ReferenceEquals(entry[0], go) && (string) entry[1] == eventType && object.Equals(entry[2], callBack))
            {
                eventCallBacks.RemoveAt(i);
                return entry[3] as Delegate;
            }
        }

        return null;
    }

    /// <summary>
    /// Finds the child named itemName under tRoot and binds its NorvaniaItemListener events.
    /// </summary>
    public void addNorvaniaItemListener(Transform tRoot, string itemName)
    {
        Transform tItem = tRoot.FindChild(itemName);
        BindNorvaniaItemListener(tItem.gameObject);
    }

    /// <summary>
    /// Forwards a click to Lua's prefix_OnClick after a 0.5 s per-object throttle. Example: a first
    /// click at t=10.0 is recorded and passed on; a click at 10.3 is dropped without updating the
    /// stamp; one at 10.6 passes and becomes the new stamp. The one object named in the condition
    /// is exempt. After the Lua call, a guide log string built from prefix, object name and leader
    /// level is sent to UIManager.
    /// </summary>
    void OnClick(GameObject go)
    {
        if (ClickTimeDic.ContainsKey(go) == false)
        {
            ClickTimeDic.Add(go, Time.time);
        }
        else
        {
            float clickSpace = Time.time - ClickTimeDic[go];

            if (go.name != "Prefab_DialogueFrameEx_Button_Next" && clickSpace < 0.500F)
            {
                return;
            }
            else
            {
                ClickTimeDic[go] = Time.time;
            }
        }

        var objs = new object[] {go};
        if (ObjectClickInfo.ContainsKey(go))
        {
            objs = new object[] {go, ObjectClickInfo[go]};
        }

        CallMethod(objs, prefix + "_OnClick");
        string newHandMessage = "guide:log:" + prefix + ":" + go.name + ":" + Leader.Instance.Level;
        UIManager.GetInstance().SendNewHandOperationData(newHandMessage);
    }

    /// <summary>
    /// Turns a press release (state false) into a prefix_OnClick call with a shorter 0.2 s
    /// throttle; a press down does nothing.
    /// </summary>
    void OnPressClick(GameObject go, bool state)
    {
        if (state == false)
        {
            Debug.Log(go);
            if (ClickTimeDic.ContainsKey(go) == false)
            {
                ClickTimeDic.Add(go, Time.time);
            }
            else
            {
                float clickSpace = Time.time - ClickTimeDic[go];

                if (clickSpace < 0.2F)
                {
                    return;
                }
                else
                {
                    ClickTimeDic[go] = Time.time;
                }
            }

            CallMethod(new object[] {go}, prefix + "_OnClick");
            return;
        }
    }

    void OnPress(GameObject go, bool state)
    {
        // Lua receives the press state as 1 for down and 0 for up.
        CallMethod(new object[] {go, state ? 1 : 0}, prefix + "_OnPress");
    }

    void OnLongPress(GameObject go, int state)
    {
        CallMethod(new object[] {go, state}, prefix + "_OnLongPress");
    }

    void OnUISliderChange(GameObject go)
    {
        CallMethod(new object[] {go}, prefix + "_OnUISliderChange");
    }

    void OnUIPopupListChange(GameObject go)
    {
        CallMethod(new object[] {go}, prefix + "_OnUIPopupListChange");
    }

    void OnTweenPositionFinished(GameObject go)
    {
        CallMethod(new object[] {go}, prefix + "_OnTweenPositionFinished");
    }

    void OnTweenScaleFinished(GameObject go)
    {
        CallMethod(new object[] {go}, prefix + "_OnTweenScaleFinished");
    }

    void OnTweenAlphaFinished(GameObject go)
    {
        CallMethod(new object[] {go}, prefix + "_OnTweenAlphaFinished");
    }

    void OnUIToggleChange(GameObject go)
    {
        CallMethod(new object[] {go}, prefix + "_OnUIToggleChange");
    }

    /// <summary>
    /// Connects an item's NorvaniaItemListener flags to handlers. Click and press use assignment
    /// rather than +=, so they replace any handler already on the object. Drag-drop delegates are
    /// added only while onDragDropStart is empty, which stops repeated binding of the same item
    /// from adding duplicates. Both delegates share one parameter array, so each handler receives
    /// the listener.
    /// </summary>
    void BindNorvaniaItemListener(GameObject goItem)
    {
        NorvaniaItemListener itemListener = goItem.GetComponent<NorvaniaItemListener>();
        if (itemListener == null || itemListener == null)
            return;
        if (itemListener.IsClick() == true)
        {
            UIEventListener.Get(goItem).onClick = OnNorvaniaItemClick;
        }

        if (itemListener.IsPress() == true)
        {
            UIEventListener.Get(goItem).onPress = OnNorvaniaItemPress;
        }

        if (itemListener.IsDragDrop() == true)
        {
            NorvaniaItemDragDrop iyid = itemListener.getNorvaniaItemDragDrop();
            if (iyid.onDragDropStart.Count == 0)
            {
                EventDelegate ed1 = new EventDelegate(this, "OnNorvaniaItemDragDropStart");
                EventDelegate ed2 = new EventDelegate(this, "OnNorvaniaItemDragDropRelease");
                EventDelegate.Parameter[] ParameterLua = new EventDelegate.Parameter[1];
                ParameterLua[0] = new EventDelegate.Parameter(itemListener, string.Empty);
                ed1.parameters = ParameterLua;
                ed2.parameters = ParameterLua;
                EventDelegate.Add(iyid.onDragDropStart, ed1);
                EventDelegate.Add(iyid.onDragDropRelease, ed2);
            }
        }
    }

    /// <summary>
    /// Called when a registered BaseItemManager has built its items. It finds the first registered
    /// manager whose name equals go.name and binds the root object of every item; a name that
    /// matches none binds nothing.
    /// </summary>
    void OnBaseItemManagerLoaded(GameObject go)
    {
        for (int i = 0; i < ItemMgrList.size; i++)
        {
            BaseItemManager itemMgr = ItemMgrList[i];
            if (itemMgr.name == go.name)
            {
                BetterList<NorvaniaItem> items = itemMgr.mItemList;
                for (int j = 0; j < items.size; j++)
                {
                    NorvaniaItem item = items[j];
                    GameObject goItem = item.goRoot;
                    BindNorvaniaItemListener(goItem);
                }

                break;
            }
        }
    }

    /// <summary>
    /// Same as OnBaseItemManagerLoaded for TextScrollMgr, whose items sit in an untyped ArrayList
    /// and are cast to NorvaniaItem.
    /// </summary>
    void OnTextScrollMgrLoaded(GameObject go)
    {
        for (int i = 0; i < TextMgrList.size; i++)
        {
            TextScrollMgr textMgr = TextMgrList[i];
            if (textMgr.name == go.name)
            {
                ArrayList items = textMgr.mItemList;
                for (int j = 0; j < items.Count; j++)
                {
                    NorvaniaItem item = items[j] as NorvaniaItem;
                    GameObject goItem = item.goRoot;
                    BindNorvaniaItemListener(goItem);
                }

                break;
            }
        }
    }

    /// <summary>
    /// Lua receives the item object from the listener rather than the clicked GameObject.
    /// </summary>
    void OnNorvaniaItemClick(GameObject go)
    {
        NorvaniaItemListener itemListener = go.GetComponent<NorvaniaItemListener>();
        CallMethod(new object[] {itemListener.getNorvaniaItem()}, prefix + "_OnNorvaniaItemClick");
    }

    void OnNorvaniaItemPress(GameObject go, bool state)
    {
        NorvaniaItemListener itemListener = go.GetComponent<NorvaniaItemListener>();
        CallMethod(new object[] {itemListener.getNorvaniaItem(), state ? 1 : 0}, prefix + "_OnNorvaniaItemPress");
    }

    void OnNorvaniaItemDragDropStart(NorvaniaItemListener itemListener)
    {
        // Lua gets both the item and its drag-drop component.
        CallMethod(new object[] {itemListener.getNorvaniaItem(), itemListener.getNorvaniaItemDragDrop()}, prefix + "_OnNorvaniaItemDragDropStart");
    }

    void OnNorvaniaItemDragDropRelease(NorvaniaItemListener itemListener)
    {
        CallMethod(new object[] {itemListener.getNorvaniaItem(), itemListener.getNorvaniaItemDragDrop()}, prefix + "_OnNorvaniaItemDragDropRelease");
    }

    /// <summary>
    /// Attaches finish handlers to a newly added cell of the first registered popup menu with the
    /// same name as goMenu; each handler receives the cell's GameObject.
    /// </summary>
    void OnPopupCellAdded(GameObject goMenu, PopupCell cell)
    {
        for (int i = 0; i < PopupMenuList.size; i++)
        {
            PopupMenu popup = PopupMenuList[i];
            if (popup.name == goMenu.name)
            {
                EventDelegate ed1 = new EventDelegate(this, "OnPopupCellActiveFinish");
                EventDelegate ed2 = new EventDelegate(this, "OnPopupCellResetFinish");
                EventDelegate.Parameter[] ParameterLua = new EventDelegate.Parameter[1];
                ParameterLua[0] = new EventDelegate.Parameter(cell.gameObject, string.Empty);
                ed1.parameters = ParameterLua;
                ed2.parameters = ParameterLua;
                cell.onActiveFinish.Add(ed1);
                cell.onResetFinish.Add(ed2);
                break;
            }
        }
    }

    void OnPopupCellActiveFinish(GameObject go)
    {
        CallMethod(new object[] {go}, prefix + "_OnPopupCellActiveFinish");
    }

    void OnPopupCellResetFinish(GameObject go)
    {
        CallMethod(new object[] {go}, prefix + "_OnPopupCellResetFinish");
    }

    /// <summary>
    /// Null delegates are ignored, so they take up no id.
    /// </summary>
    public void bindCsMethod0(CsMethod0 _method0)
    {
        if (_method0 == null)
        {
            return;
        }

        method0List.Add(_method0);
    }

    public void bindCsMethod3(CsMethod3 _method3)
    {
        if (_method3 == null)
        {
            return;
        }

        method3List.Add(_method3);
    }

    /// <summary>
    /// Ids outside 0..size-1 are ignored; for example, with 3 delegates, id 3 or -1 does nothing.
    /// </summary>
    public void invokeCsMethod0(int _id)
    {
        if (_id < 0 || _id > (method0List.size - 1))
        {
            return;
        }

        method0List[_id]();
    }

    public void invokeCsMethod3(int _id, int arg0, string arg1, object arg2)
    {
        if (_id < 0 || _id > (method3List.size - 1))
        {
            return;
        }

        method3List[_id](arg0, arg1, arg2);
    }

    /// <summary>
    /// Registers a Lua function suffix and returns its index, or -1 for a null or empty name.
    /// Registering the same name again adds another entry with a new index.
    /// </summary>
    public int bindLuaFun(string _funName)
    {
        if (string.IsNullOrEmpty(_funName))
        {
            return -1;
        }

        funList.Add(_funName);
        return funList.size - 1;
    }

    /// <summary>
    /// Calls prefix_funName only if funName was registered; IndexOf picks the first matching entry,
    /// so duplicate entries call the same function.
    /// </summary>
    public void invokeLuaFun(string funName, object[] pars)
    {
        int idx = funList.IndexOf(funName);
        if (idx == -1)
        {
            return;
        }

        CallMethod(pars, prefix + "_" + funList[idx]);
    }

    public void bindEvent(string _eventName)
    {
        CEventCenter.Instance.addEvent(_eventName, procEvent);
    }

    /// <summary>
    /// Every bound event goes to the single Lua handler prefix_ProcEvent, which tells events apart
    /// by the first argument.
    /// </summary>
    public void procEvent(string _eventName, int _ipar0, string _spar1, object _opar2)
    {
        CallMethod(new object[] {_eventName, _ipar0, _spar1, _opar2}, prefix + "_ProcEvent");
    }

    /// <summary>
    /// Sending side of bindEvent: hands the event name and its three values to CEventCenter.
    /// </summary>
    public void startEvent(string _eventName, int _ipar0, string _spar1, object _opar2)
    {
        CEventCenter.Instance.doEvent(_eventName, _ipar0, _spar1, _opar2);
    }

    /// <summary>
    /// prefix_OnShow and prefix_OnHide are optional, because CallMethod skips missing functions.
    /// </summary>
    public void OnShow()
    {
        CallMethod(new object[] {gameObject}, prefix + "_OnShow");
    }

    public void OnHide()
    {
        CallMethod(new object[] {gameObject}, prefix + "_OnHide");
    }

    /// <summary>
    /// Only screens wider than about 1.99:1 call the Lua function gobal_fixScreen, with this object
    /// and a factor. Example: 2340x1080 gives a ratio of 2.17; 1280*1080/720 = 1920, so fl =
    /// (2340-1920)/2340 + 1.03 ≈ 1.21. A 1920x1080 screen (1.78) calls nothing.
    /// </summary>
    public void fixScreen()
    {
        var ra = (float) Screen.width / (float) Screen.height;
        if (ra > 1.99)
        {
            var fl = (Screen.width - 1280f * Screen.height / 720) / Screen.width + 1.03f;
            CallMethod(new object[] {gameObject, fl}, "gobal_fixScreen");
        }
    }

    /// <summary>
    /// Drops every list and the Lua state reference. Afterwards CallMethod returns at once, so all
    /// forwarding handlers do nothing.
    /// </summary>
    public void Dispose()
    {
        if (method0List != null)
            method0List.Clear();
        method0List = null;
        if (method3List != null)
            method3List.Clear();
        method3List = null;
        if (funList != null)
            funList.Clear();
        funList = null;
        if (ItemMgrList != null)
            ItemMgrList.Clear();
        ItemMgrList = null;
        if (TextMgrList != null)
            TextMgrList.Clear();
        TextMgrList = null;
        if (PopupMenuList != null)
            PopupMenuList.Clear();
        PopupMenuList = null;
        env = null;
        if (ClickTimeDic != null)
            ClickTimeDic.Clear();
        ClickTimeDic = null;
        L = null;

        if (ClickTimeDic != null)
        {
            ClickTimeDic.Clear();
        }

        ClickTimeDic = null;
    }

    /// <summary>
    /// Unregisters from UIManager the panel found during init; nothing happens if init never ran or
    /// no UIPanel was found.
    /// </summary>
    private void OnDestroy()
    {
        if (MainPanel != null)
        {
            UIManager.GetInstance().RemoveUIPanel(MainPanel);
        }
    }
}
