/*
 * Extends NGUI's drag-and-drop item so that other code can react to the start and release of a
 * drag through two EventDelegate lists, read the surface the item was dropped on, and move the
 * item back to where the drag began.
 */
using UnityEngine;
using System.Collections.Generic;

public class NorvaniaItemDragDrop : UIDragDropItem
{
    private Vector3 prevPos;
    private GameObject curTarget;

    public List<EventDelegate> onDragDropStart = new List<EventDelegate>();
    public List<EventDelegate> onDragDropRelease = new List<EventDelegate>();

    override protected void OnDragDropStart()
    {
        base.OnDragDropStart();
        // Saved after the base call in world space, with z set to 0, so reverse restores x and y
        // but always sets z to zero.
        prevPos = new Vector3(mTrans.position.x, mTrans.position.y);
        EventDelegate.Execute(onDragDropStart);
    }
    override protected void OnDragDropRelease(GameObject surface)
    {
        // Stored before the release delegates run, so they can read it through getTarget.
        curTarget = surface;
        EventDelegate.Execute(onDragDropRelease);
        base.OnDragDropRelease(surface);
    }
    public void reverse()
    {
        mTrans.position = prevPos;
    }
    public GameObject getTarget()
    {
        return curTarget;
    }
    public void setRoot(Transform nt)
    {
        base.mParent = nt;
    }
}
