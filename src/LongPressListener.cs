/*
 * Detects a press held on this GameObject for at least m_ToggleMinTime seconds and reports it
 * through a callback with a state code. Start subscribes MyPress to the UI press event. A
 * press-down resets the timer, which Update then advances. On reaching the threshold, Update
 * reports TOGGLE once and marks the press as long. A later release reports RELEASE or CANCEL for a
 * long press, or just stops the timer for a short one. Nothing is reported while m_Active is
 * false, and Init is what sets it.
 */
using UnityEngine;

// 长按监听
public class LongPressListener : MonoBehaviour
{
    // 参数

    // LongPressListener.ToggleLongPress 中 state 使用
    public const int RELEASE_LONG_PRESS     = 0;
    public const int TOGGLE_LONG_PRESS      = 1;
    public const int CANCEL_LONG_PRESS      = 2;

    public bool m_Active;                       // 是否激活长按监听
    public float m_ToggleMinTime = 0;           // 判断为长按的时长，默认0为按下鼠标就调用监听

	private float m_curTime = 0;                // 监听的当前时长
	
    public delegate void ToggleLongPress(GameObject go, int state);
    private ToggleLongPress m_invoke;

    private bool m_start = false;               // 是否开始计时
    private bool m_callOnce = false;

    #region 初始化

    public void Init(object _toggle, float _toggleTime = 0.5f)
    {
        m_Active = true;

        // A Lua function is wrapped so it gets the same two arguments. Any other object is cast,
        // so a value that is not a ToggleLongPress leaves m_invoke null and no callbacks run.
        if (_toggle is LuaInterface.LuaFunction)
        {
            m_invoke = delegate(GameObject go, int state)
            {
                (_toggle as LuaInterface.LuaFunction).Call(go, state);
            };
        }
        else
        {
            m_invoke = _toggle as ToggleLongPress;
        }


		m_ToggleMinTime = _toggleTime;

        m_start = false;
    }

    #endregion

    void Start()
    {
        UIEventListener.Get(gameObject).onPress += MyPress;

        m_start = false;
        m_callOnce = false;
    }

    void Update()
    {
        if (m_Active == false) return;
        if (m_start == false) return; 

        // 计时
        m_curTime += Time.deltaTime;
        // With m_ToggleMinTime 0 this passes on the first frame after press-down. With 0.5 and
        // frames of about 0.016s, it passes after about 32 frames.
        if (m_curTime >= m_ToggleMinTime)
        {
            m_start = false;    // 终止计时
            m_callOnce = true;

            if (m_invoke != null)
                m_invoke(gameObject, TOGGLE_LONG_PRESS);
        }
    }


    private void MyPress(GameObject go, bool state)
    {
        if (m_Active == false) return;

        if (state == true)
        {
            m_start = true;
            m_curTime = 0f;
        }
        else
        {
            // 长按状态中
            if (m_callOnce == true)
            {
                m_callOnce = false;

                // The touch still pointing at the pressed object means the finger was lifted over
                // it.
                bool isRelase = (go == UICamera.currentTouch.current);

                if (m_invoke != null)
                    m_invoke(gameObject, isRelase ? RELEASE_LONG_PRESS : CANCEL_LONG_PRESS);
            }
            else
            {
                // A release before the threshold stops the timer, so TOGGLE never fires for this
                // press.
                m_start = false;
            }
        }
    }
}
