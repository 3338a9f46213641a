/*
 * Plays a list of AnimationData entries one after another on the unit's Animation component,
 * driven from FixedUpdate. Play stores the list and callbacks and calls StartNewAnimation.
 * StartNewAnimation cross-fades to the clip, selects its first speed segment and works out its
 * lifetime. FixedUpdate then applies speed segments, fires event times in order and calls Next
 * once the state time passes the lifetime. Next either starts the following entry or stops and
 * tells the unit the list has ended. Pause and Resume zero the current state's speed and later
 * restore it from m_PauseSpeed.
 */
using UnityEngine;
using System.Collections.Generic;

public class UnitAnimationComponent : MonoBehaviour {

    /// <summary>
    /// When true, FixedUpdate returns at once, so speed segments, events and list progress all
    /// halt; Pause sets it and Resume clears it.
    /// </summary>
    public bool m_IsPause = false;

    public string m_CurAnimationName;
    /// <summary>
    /// Written each FixedUpdate as a copy of the current state's time and speed; this class never
    /// reads them back.
    /// </summary>
    public float m_CurAnimationTime;
    public float m_CurAnimationSpeed;

    private Unit m_Self;
    private Animation m_DefaultAnimation;
    private Animation m_CurAnimation;
    private AnimationState m_CurState;
    private List<AnimationData> m_AnimationDatas;
    private AnimationData m_CurAnimationData;
    private SpeedData m_CurSpeedData;
    /// <summary>
    /// Position in m_AnimationDatas, passed to the start callback. m_SpeedDataIndex is set to -1
    /// before each clip so the first ChangeSpeedData increment lands on segment 0.
    /// </summary>
    private byte m_AnimationDataIndex = 0;
    private short m_SpeedDataIndex;
    /// <summary>
    /// Index of the next event time to fire; at most one event fires per FixedUpdate.
    /// </summary>
    private short m_EventTimeIndex = 0;
    /// <summary>
    /// Set once the current segment's StartTime has been passed and its Speed applied.
    /// </summary>
    private bool m_IsStartChangeSpeed = false;
    public delegate void OnAnimationStart(byte index);
    private OnAnimationStart m_AnimationStartCallBack;
    public delegate void OnAnimationTimeEventTrigger(float time);
    private OnAnimationTimeEventTrigger m_AnimationTimeEventCallBack;

    /// <summary>
    /// Speed that Resume restores; it is updated on every speed change, so Resume gets the latest
    /// speed.
    /// </summary>
    private float m_PauseSpeed;
    public float m_PausePassTime = 0;
    /// <summary>
    /// Pause model: a segment with zero Speed and zero Accelerate freezes the clip, so its EndTime
    /// is measured as game time accumulated in m_PausePassTime rather than as clip time.
    /// </summary>
    public float m_PauseTime = 0;
    public bool m_IsPauseModel = false;

    /// <summary>
    /// The clip time after which FixedUpdate calls Next.
    /// </summary>
    private float m_AnimationLifeTime = 0;

    /// <summary>
    /// Drops references and destroys only this component, not the game object.
    /// </summary>
    public void Destroy()
    {
        m_Self = null;
        m_CurAnimation = null;
        m_CurState = null;
        m_AnimationDatas = null;
        m_CurAnimationData = null;
        m_CurSpeedData = null;
        m_AnimationStartCallBack = null;
        m_AnimationTimeEventCallBack = null;
        GameObject.Destroy(this);
    }

	void Awake () {
        m_Self = GetComponent<Unit>();
        m_DefaultAnimation = m_Self.GetComponentInChildren<Animation>();//得到默认动画
        // AlwaysAnimate keeps the clip advancing while the renderer is off-screen, so timing and
        // events still run.
        m_DefaultAnimation.cullingType = AnimationCullingType.AlwaysAnimate;
        m_DefaultAnimation.wrapMode = WrapMode.Loop;
        m_CurAnimation = m_DefaultAnimation;
	}

    public void Play(List<AnimationData> data, OnAnimationStart animationStartCallBack = null, OnAnimationTimeEventTrigger eventTimeCallBack = null)
    {
        // The list must hold at least one entry, because index 0 is read without a check. A list
        // that is already playing is replaced from its start.
        m_Self.BreakAction();
        m_AnimationDatas = data;
        m_AnimationStartCallBack = animationStartCallBack;
        m_AnimationTimeEventCallBack = eventTimeCallBack;

        m_AnimationDataIndex = 0;
        m_CurAnimationData = m_AnimationDatas[m_AnimationDataIndex];
        StartNewAnimation();
    }

    private void StartNewAnimation()
    {
        // Returns before m_CurState, indices or callbacks change, so FixedUpdate keeps driving the
        // previous state.
        if (!ContainClip(m_CurAnimationData.Name))
        {
            Debug.LogError(name + " 找不到名字为< " + m_CurAnimationData.Name + " >的动作");
            return;
        }

        m_SpeedDataIndex = -1;
        m_EventTimeIndex = 0;

        m_CurAnimationName = m_CurAnimationData.Name;

        // Must come before ChangeSpeedData, which writes the speed of this state.
        m_CurState = m_CurAnimation[m_CurAnimationData.Name];
        ChangeSpeedData();
        // The fade takes a tenth of the clip length. For example, a 2 s clip with no LifeTime
        // fades over 0.2 s and ends at 1.8 s, so the next entry's fade overlaps its tail.
        float transitionTime = m_CurState.length * 0.1f;

        m_AnimationLifeTime = m_CurAnimationData.LifeTime;
        if (m_AnimationLifeTime <= 0)
        {
            m_AnimationLifeTime = m_CurState.length - transitionTime;
        }

        // Resetting to 0 makes comparisons against StartTime, event times and lifetime start over
        // even when the same clip is replayed.
        m_CurState.time = 0;
        m_CurAnimation.CrossFade(m_CurAnimationData.Name, transitionTime);//执行淡入淡出

        if (m_AnimationStartCallBack != null)
        {
            m_AnimationStartCallBack(m_AnimationDataIndex);
        }
        m_Self.OnAnimationStart(m_CurAnimationData.NameEnum);
    }

    public AnimationEnum GetCurrentAnimation()
    {
        return m_CurAnimationData.NameEnum;
    }

    public bool IsExistThisAnimation(AnimationEnum id)
    {
        return ContainClip(AnimationName.AnimationEnum2String(id));
    }

    private bool ContainClip(string name)
    {
        return m_CurAnimation.GetClip(name) != null;
    }

    public float GetAnimationCurTime()
    {
        if(m_CurState != null){
            return m_CurState.time;
        }
        return 0;
    }

    public float GetAnimationLifeTime()
    {
        return m_AnimationLifeTime;
    }
    public void SetAnimationLifeTime(float value)
    {
        m_AnimationLifeTime = value;
    }

    /// <summary>
    /// Drops back to 1x speed and moves to the next segment; an index past the end or a null entry
    /// leaves m_CurSpeedData null, so the rest of the clip plays at 1x.
    /// </summary>
    private void ChangeSpeedData()
    {
        m_IsPauseModel = false;
        m_CurState.speed = 1;//1倍速率
        m_PauseSpeed = m_CurState.speed;
        m_IsStartChangeSpeed = false;
        m_CurSpeedData = null;
        m_SpeedDataIndex++;
        if (m_SpeedDataIndex < m_CurAnimationData.SpeedDatas.Count && m_CurAnimationData.SpeedDatas[m_SpeedDataIndex] != null)
        {
            m_CurSpeedData = m_CurAnimationData.SpeedDatas[m_SpeedDataIndex];
            // Example: segment {Speed 0, Accelerate 0, EndTime 0.5} holds the clip still for about
            // 0.5 s of game time.
            if (m_CurSpeedData.Speed == 0 && m_CurSpeedData.Accelerate == 0)
            {
                m_PauseTime = m_CurSpeedData.EndTime;
                m_PausePassTime = 0;
                m_IsPauseModel = true;
            }
        }
    }

    /// <summary>
    /// 增加帧计算事件，有时候是200毫秒才进来一次，如果固定间隔时间是50毫秒，计算精细度会很差，所以加上这个时间间隔计算可以更精细模拟动画播放时间
    /// </summary>
    protected void FixedUpdate()
    {
        if (m_IsPause)
        {
            return;
        }

        if (m_CurState != null)
        {
            m_CurAnimationTime = m_CurState.time;
            m_CurAnimationSpeed = m_CurState.speed;
            if (m_CurSpeedData != null)
            {
                // On the first step past StartTime the speed jumps to Speed, and every step,
                // including that one, adds Accelerate. For example, Speed 1 and Accelerate 0.1
                // give 1.1, then 1.2.
                if (!m_IsStartChangeSpeed && m_CurState.time > m_CurSpeedData.StartTime)
                {
                    m_CurState.speed = m_CurSpeedData.Speed;
                    m_PauseSpeed = m_CurState.speed;
                    m_IsStartChangeSpeed = true;
                }
                if (m_IsStartChangeSpeed)
                {
                    m_CurState.speed += m_CurSpeedData.Accelerate;
                    m_PauseSpeed = m_CurState.speed;
                }
                if (m_IsStartChangeSpeed)
                {
                    if (m_IsPauseModel)
                    {
                        // The check runs before deltaTime is added, so the segment ends on the
                        // first step whose accumulated time already exceeds EndTime.
                        if (m_PausePassTime > m_PauseTime)
                        {
                            ChangeSpeedData();
                        }
                        m_PausePassTime += Time.deltaTime;
                    }
                    else
                    {
                        if (m_CurState.time > m_CurSpeedData.EndTime)
                        {
                            ChangeSpeedData();
                        }
                    }
                }
            }

            // Only the event at m_EventTimeIndex is tested, so times must be ascending; several
            // times passed in one step fire on successive steps.
            if (m_CurAnimationData.EventTime.Count > 0 && m_EventTimeIndex < m_CurAnimationData.EventTime.Count)
            {
                float time = m_CurAnimationData.EventTime[m_EventTimeIndex];
                if (m_CurState.time >= time)
                {
                    // The index advances before the callback runs, so each time fires once.
                    m_EventTimeIndex++;
                    if (m_AnimationTimeEventCallBack != null)
                    {
                        m_AnimationTimeEventCallBack(time);//激发
                    }
                }
            }

            if (m_CurState.time > m_AnimationLifeTime)
            {
                Next();
            }
        }
    }

    /// <summary>
    /// OnAnimationEnd is called only when another entry follows. A null entry leaves the old state
    /// playing past its lifetime, so the next step calls Next again and skips it.
    /// </summary>
    private void Next()
    {
        m_AnimationDataIndex++;
        //判断是否播放列表动作中还有动作数据
        if (m_AnimationDataIndex < m_AnimationDatas.Count)
        {
            m_Self.OnAnimationEnd(m_CurAnimationData.NameEnum);
            if (m_AnimationDatas[m_AnimationDataIndex] != null)
            {
                m_CurAnimationData = m_AnimationDatas[m_AnimationDataIndex];
                StartNewAnimation();
            }
        }
        else
        {
            //这整套动作播放完了，本地的Animation只是个壳子而已，还是使用default动画，所以这里不需要恢复默认了，当需要播放新的一套动作的时候近行切换即可
            m_CurAnimation.Stop();
            m_Self.OnAnimationListEnd();
        }
    }

    /// <summary>
    /// Applies the same settings as Awake; clips are looked up on this Animation from the next
    /// StartNewAnimation.
    /// </summary>
    public void ChangeAnimation(Animation animation)
    {
        m_CurAnimation = animation;
        m_CurAnimation.cullingType = AnimationCullingType.AlwaysAnimate;
        m_CurAnimation.wrapMode = WrapMode.Loop;
    }

    public void RecoverDefaultAnimation()
    {
        m_CurAnimation = m_DefaultAnimation;
    }

    public void Pause()
    {
        // Guarded so a second Pause keeps the first saved speed; a clip must already have started,
        // because m_CurState is dereferenced.
        if (!m_IsPause)
        {
            m_PauseSpeed = m_CurState.speed;
            m_CurState.speed = 0;
            m_IsPause = true;
        }
    }

    public void Resume()
    {
        if (m_IsPause)
        {
            m_CurState.speed = m_PauseSpeed;
            m_IsPause = false;
        }
    }
}
