// Stand-in for NGUI's UIScrollView: scrolls the content of the clipped panel on its object. Moving
// the content moves the panel's transform and shifts its clip offset the opposite way, so the
// visible region stays put while the content slides through it.
using UnityEngine;

public class UIScrollView : MonoBehaviour
{
    public enum Movement
    {
        Horizontal,
        Vertical,
        Unrestricted,
    }

    public delegate void OnDragNotification();

    public Movement movement = Movement.Horizontal;
    public float momentumAmount = 35f;
    public Vector3 currentMomentum = Vector3.zero;
    public OnDragNotification onDragFinished;

    public UIPanel panel
    {
        get { return GetComponent<UIPanel>(); }
    }

    public bool canMoveHorizontally
    {
        get { return movement == Movement.Horizontal || movement == Movement.Unrestricted; }
    }

    public bool canMoveVertically
    {
        get { return movement == Movement.Vertical || movement == Movement.Unrestricted; }
    }

    public void MoveRelative(Vector3 relative)
    {
        MovePanel(gameObject, relative);
    }

    // Moves a panel's object by relative (local space) and keeps its clip region in place.
    public static void MovePanel(GameObject go, Vector3 relative)
    {
        Transform t = go.transform;
        t.localPosition = t.localPosition + relative;
        UIPanel p = go.GetComponent<UIPanel>();
        if (p != null)
        {
            Vector2 co = p.clipOffset;
            p.clipOffset = new Vector2(co.x - relative.x, co.y - relative.y);
        }
    }
}
