/*
 * Runs repeating countdown tasks, backed by C# delegates or Lua functions, from one lazily created
 * persistent GameObject. addTask, delTask and resetTask never edit toggleList directly; they queue
 * work in the add, delete and reset lists, which Update applies after ticking every live task, so
 * changes made inside a callback take effect at the end of that Update. Each tick lowers curTime
 * by the frame time and fires the task when it reaches zero. A firing reloads toggleTime and
 * decrements count unless count is -1, which means endless. A task whose count has reached 0 is
 * removed on its next tick.
 */
using UnityEngine;
using System.Collections.Generic;

public class NorvaniaTimer : MonoBehaviour
{
    /// <summary>
    /// Only ever incremented, so ids are never reused within a run, and -1 never names a task
    /// because addTask returns it for rejected calls.
    /// </summary>
    private static int autoId = 0;
    private bool pauseAll = false;
    public BetterList<Task> toggleList = new BetterList<Task>();


    public BetterList<Task> addToggleList = new BetterList<Task>();
    private BetterList<Task> delToggleList = new BetterList<Task>();
    private BetterList<Task> resetToggleList = new BetterList<Task>();

    /// <summary>
    /// Instances come from the Instance getter, which adds this component to its own GameObject.
    /// </summary>
    private NorvaniaTimer()
    { }

    private static NorvaniaTimer _instance = null;
    public static NorvaniaTimer Instance
    {
        get
        {
            if (_instance == null)
            {
                GameObject go = new GameObject("_NorvaniaTimer");
                // Survives scene loads, so tasks keep running across scenes until deleted or
                // cleared.
                DontDestroyOnLoad(go);
                go.hideFlags = HideFlags.NotEditable;//防止被误操作误删掉
                _instance = go.AddComponent<NorvaniaTimer>();
            }
            return _instance;
        }
    }

    // Use this for initialization
    void Start()
    {

    }

    float startTime = 0;
    void Update()
    {
        if (pauseAll)
        {
            return;
        }
        int toggleListLen = this.toggleList.size;
        for (int i = 0; i < toggleListLen; i++)
        {
            Task task = this.toggleList[i];
            // Tasks with count 0 or no callback are queued for removal instead of ticking.
            if (task == null || task.count == 0 || task.toDo == null)
            {
                delToggleList.Add(task);
                continue;
            }

            // A task fires at most once per frame, and leftover time is discarded: with toggleTime
            // 1, a 2.5-second frame fires once and the next firing comes 1 second later. While
            // pauseAll is set nothing counts down, so paused time is never charged.
            task.curTime -= Time.deltaTime;
            if (task.curTime <= 0)
            {
                task.curTime = task.toggleTime;

                if (task.count != -1)
                {
                    // Decremented before the call, so a task added with count 3 passes 2, 1 and 0
                    // to its callback and is removed on the following Update; endless tasks always
                    // pass -1.
                    task.count -= 1;
                }

                // Seconds since addTask, measured in Time.time.
                float rTime = Time.time - task.startTime;

                task.toDo(task.count, rTime, Time.time);
            }
        }

        int delCount = this.delToggleList.size;
        if (delCount > 0)
        {
            for (int i = 0; i < delCount; i++)
            {
                Task task = this.delToggleList[i];
                this.toggleList.Remove(task);
            }
            this.delToggleList.Clear();
        }

        // New tasks join after the tick loop, so they first count down on the following frame.
        int addCount = this.addToggleList.size;
        if (addCount > 0)
        {
            for (int i = 0; i < addCount; i++)
            {
                Task task = this.addToggleList[i];
                if (task == null)
                {
                    continue;
                }
                this.toggleList.Add(task);
            }
            this.addToggleList.Clear();
        }

        //外部控制类
        int resetCount = this.resetToggleList.size;
        // A reset copies count and timing onto the live task with the same id; startTime is kept,
        // so the run time still counts from the original add.
        if (resetCount > 0)
        {
            int toggleCount = this.toggleList.size;
            if (toggleCount>0)
            {
                for (int i = 0; i < resetCount; i++)
                {
                    Task task = this.resetToggleList[i];
                    if (task == null)
                    {
                        continue;
                    }
                    for (int j = 0; j < toggleCount; j++)
                    {
                        Task task2 = this.toggleList[j];
                        if (task2 != null && task2.outsideId == task.outsideId)
                        {
                            task2.count = task.count;
                            task2.curTime = task.curTime;
                            task2.toggleTime = task.toggleTime;
                            break;
                        }
                    }
                }

            }

            this.resetToggleList.Clear();
        }
    }

    public int addTask(int _count, float _time, object _task)
    {
        // A non-positive interval or a null callback schedules nothing and returns -1.
        if (_time <= 0 || _task == null)
        {
            return -1;
        }
        Task task = new Task();

        task.outsideId = autoId++;
        // Any count below -1 becomes -1 (endless); a count of 0 is accepted, but that task is
        // removed on its first tick without firing.
        if (_count < -1)
        {
            task.count = -1;
        }
        else
        {
            task.count = _count;
        }
        task.curTime = _time;
        task.toggleTime = _time;
        task.startTime = Time.time;
        if (_task is LuaInterface.LuaFunction)
        {
            task.toDo = (_Lcount, _LrunTime, _LcurTime) =>
            {
                if (_task != null)
                {
                    (_task as LuaInterface.LuaFunction).Call(_Lcount, _LrunTime, _LcurTime);
                }
                else
                {
                    delToggleList.Add(task);
                }
            };
        }
        else
        {
            task.toDo = _task as Toggle;
        }

        this.addToggleList.Add(task);

        return task.outsideId;
    }

    public void delTask(int _taskId)
    {
        // Only the live list is searched, so a task added during the current frame cannot be found
        // until the next Update has moved it in.
        int count = this.toggleList.size;
        for (int i = 0; i < count; i++)
        {
            Task task = this.toggleList[i];
            if (task != null && task.outsideId == _taskId)
            {
                this.delToggleList.Add(task);
                break;
            }
        }
    }

    /// <summary>
    /// The interval arrives as an int, so reset intervals are whole seconds, and the new count is
    /// copied without the adjustment addTask applies to counts below -1.
    /// </summary>
    public void resetTask(int _taskId, int _newCount, int _newDeltaTime)
    {
        int count = this.toggleList.size;
        for (int i = 0; i < count; i++)
        {
            Task task = this.toggleList[i];
            if (task != null && task.outsideId == _taskId)
            {
                Task task2 = new Task();
                task2.outsideId = _taskId;
                task2.count = _newCount;
                task2.curTime = _newDeltaTime;
                task2.toggleTime = _newDeltaTime;
                this.resetToggleList.Add(task2);
                break;
            }
        }
    }

    public void pauseTask(int _taskId, int _state)
    {
        // A negative id switches pauseAll: the Invalid status pauses every task and any other
        // state resumes; non-negative ids change nothing.
        if (_taskId < 0)
        {
            if (_state == ((int)_NorvaniaTimerStatus.Invalid))
            {
                pauseAll = true;
            }
            else
            {
                pauseAll = false;
            }
        }
        else
        {
        }
    }

    public void Clear()
    {
        // Only the live list is emptied; tasks still waiting in the add, delete or reset queues
        // are applied on the next Update.
        this.pauseAll = true;
        this.toggleList.Clear();
        this.pauseAll = false;
    }

    /// <summary>
    /// outsideId is the handle returned to callers, count is the remaining firings or -1, curTime
    /// is the seconds left before the next firing, toggleTime is the reload interval and startTime
    /// is the Time.time when the task was added.
    /// </summary>
    public class Task
    {
        public int outsideId;
        public int count;
        public float startTime;
        public float curTime;
        public float toggleTime;
        public Toggle toDo;

    }
    /// <summary>
    /// Receives the remaining count, the seconds since the task was added and the current
    /// Time.time.
    /// </summary>
    public delegate void Toggle(int _count, float _runTime, float _curTime);

}
