/*
 * Shows the Tip object while this object is held down and hides it on release. It does this
 * through an NGUI UIEventListener press handler added in Start, which is also added alongside any
 * existing handlers.
 */
using UnityEngine;

public class PressedTip : MonoBehaviour
{
    public Transform Tip;

	void Start ()
    {
        UIEventListener listener = UIEventListener.Get(gameObject);
        listener.onPress += myOnPressed;
	}

    public void myOnPressed(GameObject go, bool state)
    {
        Debug.Log("go.name:" + go.name + " state:" + state);
        if (state)
        {
            Tip.gameObject.SetActive(true);
        }
        else
        {
            Tip.gameObject.SetActive(false);
        }
    }
}
