// Stand-in for NGUI's UICamera: holds the current touch and is the entry a touch stand-in calls to
// click an object. Events go to the object by SendMessage (OnPress, OnClick) as NGUI delivers them;
// nothing is delivered to an inactive object, a disabled collider or a disabled UIButton.
using UnityEngine;

public class UICamera : MonoBehaviour
{
    public class MouseOrTouch
    {
        public GameObject current;   // object under the touch
        public GameObject pressed;   // object that received the press
        public GameObject dragged;   // object being dragged
    }

    public static MouseOrTouch currentTouch = new MouseOrTouch();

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
        Notify(go, "OnPress", true);
        GameObject pressed = touch.pressed;
        Notify(pressed, "OnPress", false);
        if (touch.dragged == null && pressed == go)
        {
            Notify(go, "OnClick", null);
        }
        return true;
    }
}
