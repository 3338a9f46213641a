/*
 * Routes named events to registered handler delegates, either at once through doEvent or queued by
 * sendEvent and dispatched on the next Update. A single instance is created on first access to
 * Instance, on a GameObject marked not editable, and it holds both the handler table and the
 * queue.
 */
using UnityEngine;
using System.Collections.Generic;
using LuaInterface;

// 事件
public class CEventCenter : MonoBehaviour
{

    /// <summary>
    /// Queued copy of one sendEvent call's name and arguments.
    /// </summary>
    public class CEvent
    {
        public string name;
        public int ipar;
        public string spar;
        public object opar;
    }

    public delegate void ProcMethod(string _eventName, int _ipar0, string _spar1, object _opar2);

    private static CEventCenter _instance;
    public static CEventCenter Instance
    {
        get
        {
            if (_instance == null)
            {
                GameObject centerObject = new GameObject("_CEventCenter");
                centerObject.hideFlags = HideFlags.NotEditable;
                _instance = centerObject.AddComponent<CEventCenter>();
            }
            return _instance;
        }
    }

    /// <summary>
    /// Handlers per event name, called in registration order; adding the same handler twice calls
    /// it twice.
    /// </summary>
    private Dictionary<string, BetterList<ProcMethod>> eventList = new Dictionary<string, BetterList<ProcMethod>>();
    private BetterList<CEvent> wouldDoList = new BetterList<CEvent>();

    #region Interface methods

    // 添加事件
    public void addEvent(string _eventName, ProcMethod _proc)
    {
        // Empty names and null handlers are ignored.
        if (string.IsNullOrEmpty(_eventName) || _proc == null) return;
        if (eventList.ContainsKey(_eventName))
        {
            var handlers = eventList[_eventName];
            handlers.Add(_proc);
        }
        else
        {
            eventList.Add(_eventName, new BetterList<ProcMethod>());
            var handlers = eventList[_eventName];
            handlers.Add(_proc);
        }
    }

    // 处理事件
    public void doEvent(string _eventName, int _ipar0, string _spar1, object _opar2)
    {
        if (string.IsNullOrEmpty(_eventName)) return;
        if (eventList.ContainsKey(_eventName))
        {
            var handlers = eventList[_eventName];
            for (int i = 0; i < handlers.size; ++i)
            {
                var cb = handlers[i];
                cb(_eventName, _ipar0, _spar1, _opar2);
            }
        }
    }

    // 添加下一帧调用的消息
    // 例如发送一个addSprint的事件，只走一次上下文操作所有该事件
    public void sendEvent(string _eventName, int _ipar0, string _spar1, object _opar2)
    {
        if (string.IsNullOrEmpty(_eventName)) return;
        // Events whose name has no handler list are dropped rather than queued, so the name lookup
        // in Update finds an entry.
        if (!eventList.ContainsKey(_eventName)) return;
        CEvent _cev = new CEvent();
        _cev.name = _eventName;
        _cev.ipar = _ipar0;
        _cev.spar = _spar1;
        _cev.opar = _opar2;
        wouldDoList.Add(_cev);
    }

    #endregion

    void Update()
    {
        // Only events queued before this dispatch are handled now. Events sent from inside a
        // handler land after wouldSize and wait for the next frame, because only the first
        // wouldSize entries are removed.
        int wouldSize = wouldDoList.size;
        if (wouldSize == 0) return;

        for (int i = 0; i < wouldSize; ++i)
        {
            var cev = wouldDoList.buffer[i];
            var eventIterator = eventList[cev.name];
            for (int j = 0; j < eventIterator.size; ++j)
            {
                var procMethod = eventIterator[j];
                procMethod(cev.name, cev.ipar, cev.spar, cev.opar);
            }
        }
        // 执行完 删除所有将要干的事
        for (int i = 0; i < wouldSize; ++i)
        {
            wouldDoList.RemoveAt(0);
        }
    }
}
