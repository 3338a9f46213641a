// Stand-in for NGUI's UIDragDropItem: the base of a draggable item (the typed touch only clicks, so no
// drag arrives). Subclasses hook OnDragDropStart and OnDragDropRelease; a release puts the item back
// under its parent (mParent).
using UnityEngine;

public class UIDragDropItem : MonoBehaviour
{
    public enum Restriction
    {
        None,
    }

    public Restriction restriction = Restriction.None;

    protected Transform mTrans;
    protected Transform mParent;

    protected virtual void Start()
    {
        mTrans = transform;
        if (mParent == null)
        {
            mParent = mTrans.parent;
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
    }

    protected virtual void OnDragDropRelease(GameObject surface)
    {
        if (mTrans != null && mParent != null && mTrans.parent != mParent)
        {
            mTrans.parent = mParent;
        }
    }
}
