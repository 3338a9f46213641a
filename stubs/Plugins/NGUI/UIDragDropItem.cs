// Stand-in for NGUI's UIDragDropItem: an object that can be dragged (OnDragStart / OnDrag / OnDragEnd
// messages from UICamera) and dropped on a surface. The drag moves it; on release it goes back under
// its parent (mParent). Subclasses hook OnDragDropStart and OnDragDropRelease.
using UnityEngine;

public class UIDragDropItem : MonoBehaviour
{
    public enum Restriction
    {
        None,
        Horizontal,
        Vertical,
        PressAndHold,
    }

    public Restriction restriction = Restriction.None;

    protected Transform mTrans;
    protected Transform mParent;
    private bool mDragging;

    protected virtual void Start()
    {
        mTrans = transform;
        if (mParent == null)
        {
            mParent = mTrans.parent;
        }
    }

    void OnDragStart()
    {
        if (!enabled)
        {
            return;
        }
        if (restriction == Restriction.Horizontal && Mathf.Abs(UICamera.currentTouch.delta.x) < Mathf.Abs(UICamera.currentTouch.delta.y))
        {
            return;
        }
        if (restriction == Restriction.Vertical && Mathf.Abs(UICamera.currentTouch.delta.y) < Mathf.Abs(UICamera.currentTouch.delta.x))
        {
            return;
        }
        OnDragDropStart();
    }

    void OnDrag(Vector2 delta)
    {
        if (mDragging)
        {
            mTrans.localPosition = mTrans.localPosition + new Vector3(delta.x, delta.y, 0f);
        }
    }

    void OnDragEnd()
    {
        if (mDragging)
        {
            OnDragDropRelease(UICamera.hoveredObject);
        }
    }

    protected virtual void OnDragDropStart()
    {
        if (mTrans == null)
        {
            mTrans = transform;
        }
        if (mParent == null)
        {
            mParent = mTrans.parent;
        }
        mDragging = true;
    }

    protected virtual void OnDragDropRelease(GameObject surface)
    {
        mDragging = false;
        if (mTrans != null && mParent != null && mTrans.parent != mParent)
        {
            mTrans.parent = mParent;
        }
    }
}
