// Stand-in for NGUI's UIButton: a clickable control; a click runs its onClick list with `current`
// set. A disabled button (isEnabled false, which also disables its collider) takes no clicks.
using System.Collections.Generic;
using UnityEngine;

public class UIButton : MonoBehaviour
{
    public static UIButton current;

    public List<EventDelegate> onClick = new List<EventDelegate>();

    public bool isEnabled
    {
        get
        {
            if (!enabled)
            {
                return false;
            }
            Collider col = GetComponent<Collider>();
            return col == null || col.enabled;
        }
        set
        {
            Collider col = GetComponent<Collider>();
            if (col != null)
            {
                col.enabled = value;
            }
            enabled = value;
        }
    }

    void OnClick()
    {
        if (current != null || !isEnabled)
        {
            return;
        }
        current = this;
        try
        {
            EventDelegate.Execute(onClick);
        }
        finally
        {
            current = null;
        }
    }
}
