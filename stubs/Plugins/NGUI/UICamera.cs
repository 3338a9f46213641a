// Stand-in for NGUI's UICamera: holds the current touch and is the entry a touch stand-in calls to
// click (or drag) an object. Events go to the object by SendMessage (OnPress, OnClick, OnDrag ...)
// as NGUI delivers them; nothing is delivered to an inactive object, a disabled collider or a
// disabled UIButton.
using UnityEngine;

public class UICamera : MonoBehaviour
{
    public class MouseOrTouch
    {
        public GameObject current;   // object under the touch
        public GameObject pressed;   // object that received the press
        public GameObject dragged;   // object being dragged
        public Vector2 pos;
        public Vector2 delta;
    }

    public static MouseOrTouch currentTouch = new MouseOrTouch();
    public static GameObject hoveredObject;

    public static bool CanReceive(GameObject go)
    {
        if (go == null || !go.activeInHierarchy)
        {
            return false;
        }
        Collider col = go.GetComponent<Collider>();
        if (col != null && !col.enabled)
        {
            return false;
        }
        UIButton button = go.GetComponent<UIButton>();
        if (button != null && !button.isEnabled)
        {
            return false;
        }
        return true;
    }

    static void Notify(GameObject go, string message, object arg)
    {
        if (go != null && go.activeInHierarchy)
        {
            go.SendMessage(message, arg, SendMessageOptions.DontRequireReceiver);
        }
    }

    // A press and release over go, then the click; false when go cannot receive it.
    public static bool Click(GameObject go)
    {
        if (!CanReceive(go))
        {
            return false;
        }
        MouseOrTouch touch = new MouseOrTouch();
        touch.current = go;
        touch.pressed = go;
        currentTouch = touch;
        hoveredObject = go;
        Notify(go, "OnPress", true);
        GameObject pressed = touch.pressed;
        Notify(pressed, "OnPress", false);
        if (touch.dragged == null && pressed == go)
        {
            Notify(go, "OnClick", null);
        }
        return true;
    }

    // Presses go, drags it by delta and drops it on surface (may be null).
    public static bool Drag(GameObject go, Vector2 delta, GameObject surface)
    {
        if (!CanReceive(go))
        {
            return false;
        }
        MouseOrTouch touch = new MouseOrTouch();
        touch.current = go;
        touch.pressed = go;
        touch.dragged = go;
        touch.delta = delta;
        currentTouch = touch;
        hoveredObject = go;
        Notify(go, "OnPress", true);
        Notify(touch.dragged, "OnDragStart", null);
        Notify(touch.dragged, "OnDrag", delta);
        touch.current = surface;
        hoveredObject = surface;
        Notify(touch.dragged, "OnDragEnd", null);
        if (surface != null && surface != touch.dragged)
        {
            Notify(surface, "OnDrop", touch.dragged);
        }
        Notify(touch.pressed, "OnPress", false);
        return true;
    }
}
