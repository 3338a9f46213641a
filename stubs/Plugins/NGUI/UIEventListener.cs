// Stand-in for NGUI's UIEventListener: a component that turns the touch messages its object receives
// (OnClick, OnPress) into delegate calls. onLongPress/IntDelegate are this project's own addition:
// a press held for longPressTime seconds reports 1, its release 0 over the same object, else 2.
using UnityEngine;

public class UIEventListener : MonoBehaviour
{
    public delegate void VoidDelegate(GameObject go);
    public delegate void BoolDelegate(GameObject go, bool state);
    public delegate void IntDelegate(GameObject go, int state);

    public const int LONG_PRESS_RELEASE = 0;
    public const int LONG_PRESS_TOGGLE = 1;
    public const int LONG_PRESS_CANCEL = 2;

    public VoidDelegate onClick;
    public BoolDelegate onPress;
    public IntDelegate onLongPress;
    public float longPressTime = 0.5f;

    private bool mPressed;
    private bool mLongFired;
    private float mPressTime;

    void OnClick()
    {
        if (onClick != null)
        {
            onClick(gameObject);
        }
    }

    void OnPress(bool isPressed)
    {
        if (isPressed)
        {
            mPressed = true;
            mLongFired = false;
            mPressTime = RealTime.time;
        }
        else
        {
            mPressed = false;
            // onLongPress gets a release call only if the long press has already fired, and that
            // call comes before onPress(false). A press released sooner gives onLongPress nothing.
            // NGUI's UIEventListener has no such delegate.
            if (mLongFired)
            {
                mLongFired = false;
                if (onLongPress != null)
                {
                    bool over = UICamera.currentTouch != null && UICamera.currentTouch.current == gameObject;
                    onLongPress(gameObject, over ? LONG_PRESS_RELEASE : LONG_PRESS_CANCEL);
                }
            }
        }
        if (onPress != null)
        {
            onPress(gameObject, isPressed);
        }
    }

    void Update()
    {
        if (mPressed && !mLongFired && onLongPress != null && RealTime.time - mPressTime >= longPressTime)
        {
            mLongFired = true;
            onLongPress(gameObject, LONG_PRESS_TOGGLE);
        }
    }

    public static UIEventListener Get(GameObject go)
    {
        UIEventListener listener = go.GetComponent<UIEventListener>();
        if (listener == null)
        {
            listener = go.AddComponent<UIEventListener>();
        }
        return listener;
    }
}
