/*
 * Keeps one tutorial controller that, on first access, runs the guide script in the shared Lua
 * state and loads the dialogue, group and step tables. Player actions reach InteractionListener,
 * which checks them against the current step; when a click-style action completes the step, it
 * exits that step and asks the Lua side to advance. Next step, saving, group reset, forced exit
 * and message handling are all forwarded as calls to named Lua functions. Public fields hold the
 * current group id, step index, step and group, and the overlay box is built under the UI root on
 * demand and destroyed when guidance ends.
 */
using UnityEngine;
using System.Collections;
using LuaInterface;
public class GuideUIManager
{
    public GameObject ColorlessBox;
    public static GuideUIManager _Instance = null;
    public LuaScriptMgr m_luaLib;
    public int m_iGroupId = -1;
    public int m_iStepIndex = -1;
    public string m_tipsName = string.Empty;
    public LuaDictionary m_triggerDic = new LuaDictionary();
    GuideExplain m_GuideExplain = null;
    public GuideStepItem m_curStep = null;
    public GuideGroup m_curGroup = null;
    public bool m_isIgnoreNextMsg;
    public bool m_isOpenDialog;
    public bool m_isInGuide;
    /// <summary>
    /// Private so instances come only from Instance; after Destory or Clear reset _Instance, the
    /// next Instance access builds a new object and reruns the script and all table loads.
    /// </summary>
    private GuideUIManager()
    {
        m_luaLib = mainLuaState.L;
        m_luaLib.DoFile("guideUI", false);
        GuideUIMarkednessManager.CreateInstance();
        DialogueConfig.Load();
        GuideGroup.Load();
        GuideStepItem.Load();
    }
    public static string GUIDE_MSG_SHOW_VIEW = "GUIDE_MSG_SHOW_VIEW";
    //模拟指引开始条件消息，避免和游戏的消息冲突
    public static string GUIDE_MSG_TIPS = "GUIDE_MSG_TIPS";
    public static string GUIDE_COLORLESSBOX = "ColorlessBox";

    /// <summary>
    /// Unlike Clear, this does not force the guide out through Lua and leaves the Lua state and
    /// trigger dictionary in place.
    /// </summary>
    public void Destory()
    {
        _Instance = null;
        if (m_GuideExplain != null)
        {
            m_GuideExplain.Destroy();
            m_GuideExplain = null;
        }
        m_curStep = null;
        m_curGroup = null;
    }
    public void Clear()
    {
        // Must run before m_luaLib is nulled below, because ForceExit calls a Lua function through
        // it.
        ForceExit();
        _Instance = null;
        m_luaLib = null;
        if (m_GuideExplain != null)
        {
            m_GuideExplain.Destroy();
        }
        m_GuideExplain = null;
        m_curStep = null;
        m_curGroup = null;
        m_triggerDic.Clear();
        m_triggerDic = null;
    }
    public GuideExplain GuideExplain
    {
        get
        {
            if (m_GuideExplain == null)
            {
                // Created lazily and stored, so later reads return the same panel until Destory or
                // Clear drops it.
                return m_GuideExplain = new GuideExplain();
            }
            else
            {
                return m_GuideExplain;
            }
        }
    }
    /// <summary>
    /// 单例接口
    /// </summary>
    public static GuideUIManager Instance
    {
        get
        {
            if (_Instance == null)
            {
                _Instance = new GuideUIManager();
            }
            return _Instance;
        }
    }

    /// <summary>
    /// 设置 完全无色场景
    /// 1.功能解锁处理
    /// 2.每次新手迁移处理
    /// </summary>
    /// <param name="isLoad"></param>
    public void SetColorlessBox(bool isLoad)
    {
        if (isLoad)
        {
            if (ColorlessBox == null)
            {
                // Built only once; a later call with true just reparents the existing box, so
                // repeated loads never stack overlays.
                ColorlessBox = GameTools.LoadUI(GUIDE_COLORLESSBOX, false);
                ColorlessBox.transform.parent = CPanelManager.Instance.UIRoot.transform;
                ColorlessBox.transform.localPosition = new Vector3(1.0f, 1.0f, 1.0f);
                ColorlessBox.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
            }
            else
            {
                ColorlessBox.transform.parent = CPanelManager.Instance.UIRoot.transform;
            }
        }
        else
        {
            if (ColorlessBox != null)
            {
                UIManager.GetInstance().Destroy(ColorlessBox);
                ColorlessBox = null;
            }
        }
    }

    //是否UI新手指引阶段
    public bool IsInUIGuide()
    {
        m_isInGuide = false;
        // Recomputes the flag from the group table, overwriting any value set by setIsInGuide;
        // with the initial id of -1 it is true only if the table has key -1.
        if (GuideGroup.dic.ContainsKey(m_iGroupId))
        {
            m_isInGuide = true;
        }
        return m_isInGuide;
    }

    //判断新手指引正在执行过程中时，其他界面状态返回
    public void setIsInGuide(bool _value)
    {
        m_isInGuide = _value;
        // Turning guidance off also destroys the overlay.
        if (!_value)
        {
            SetColorlessBox(false);
        }
    }

    //新手指引返回下一个界面的主界面
    public string getNextStepModelName(string _needNextModelName)
    {
        if (m_curGroup != null)
        {
            // Example with a 3-step group: index 1 gives 2, the last step's model name; index 2
            // gives 3, equal to Count, so the caller's name is returned as the group ends; index 3
            // or more, or no group, gives an empty string.
            int _nextStep = m_iStepIndex + 1;
            if (_nextStep <= m_curGroup.m_steps.Count)
            {
                if (_nextStep == m_curGroup.m_steps.Count)
                {
                    return _needNextModelName;
                }
                else
                {
                    return (GuideStepItem.dic[m_curGroup.m_steps[_nextStep]] as GuideStepItem).m_modelName;
                }
            }
        }
        return string.Empty;
    }

    //监听界面变化日志
    public bool InteractionListener(string _interactionObject, InteractionType _interactionType)
    {
        GuideStepItem step = Instance.m_curStep;
        // Only a matching action that is neither WaitMsg nor Open completes the step here;
        // matching Open or WaitMsg actions fall through and return false.
        if (step != null && step.Evaluate(_interactionObject, _interactionType))
        {
            if (_interactionType != InteractionType.WaitMsg)
            {
                if (_interactionType != InteractionType.Open)
                {
                    step.Exit();
                    NextStep();
                    return true;
                }
            }
        }
        // Touching the assigned widget without completing the step still clears the markers and
        // hides the explain panel.
        if (step != null && _interactionObject == step.m_interactionWidgetName
            && step.m_targetType == InteractionTargetType.Assign)
        {
            GuideUIMarkednessManager.Instance.Reset();
            if (m_GuideExplain != null)
            {
                m_GuideExplain.Hide();
            }
        }
        return false;
    }

    public bool IsMaskEvent()
    {
        GuideStepItem step = Instance.m_curStep;
        if (step != null && step.m_interactionType == InteractionType.MaskEvent)
        {
            return true;
        }
        return false;
    }

    public void NextStep()
    {
        // Advancing is left entirely to the Lua function; this side only invokes it.
        LuaFunction func = m_luaLib.GetFunction("GuideUIManager_NextStep");
        func.Call();
    }
    /// <summary> 
    /// 保持当前进度
    /// </summary>
    public void SaveStep()
    {
        LuaFunction func = m_luaLib.GetFunction("guideUI_SaveStep");
        func.Call();
    }
    /// <summary> 
    /// 重置某个group。比如建筑迁移，那么可能在当前group已经无法完结，
    /// 则用此方法重置某个Group
    /// </summary>
    public void resetGroup(int _groupId)
    {
        LuaFunction func = m_luaLib.GetFunction("GuideUIManager_ResetGroup");
        // Passed as a double because Lua numbers are doubles.
        func.Call((double)_groupId);
    }
    public void ForceExit()
    {
        // Markers and the panel are cleared here before the Lua exit logic runs.
        GuideUIMarkednessManager.Instance.Reset();
        if (m_GuideExplain != null)
        {
            m_GuideExplain.Hide();
        }
        LuaFunction func = m_luaLib.GetFunction("GuideForceExit");
        func.Call();
    }

    public void HandleGuideMsg(string _msg, object _data)
    {
        LuaFunction func = m_luaLib.GetFunction("GuideUIManager_HandleGuideMsg");
        func.Call(_msg, _data);
    }
        public ArrayList getTriggerListKey()
    {
        // The ArrayList copies the keys, so later changes to the dictionary do not show in the
        // returned list.
        return new ArrayList(m_triggerDic.Keys);
    }
}
