// Stand-in for NGUI's UIToggle: an on/off switch; toggles sharing a non-zero group act as radio
// buttons. A click flips it, a change of value runs onChange with `current` set.
using System.Collections.Generic;
using UnityEngine;

public class UIToggle : MonoBehaviour
{
    public static List<UIToggle> list = new List<UIToggle>();
    public static UIToggle current;

    public int group = 0;
    public List<EventDelegate> onChange = new List<EventDelegate>();

    private bool mValue;

    void OnEnable()
    {
        if (!list.Contains(this))
        {
            list.Add(this);
        }
    }

    void OnDisable()
    {
        list.Remove(this);
    }

    public bool value
    {
        get { return mValue; }
        set
        {
            if (mValue == value)
            {
                return;
            }
            mValue = value;
            if (value && group != 0)
            {
                foreach (UIToggle other in list.ToArray())
                {
                    if (other != this && other.group == group && other.mValue)
                    {
                        other.value = false;
                    }
                }
            }
            UIToggle before = current;
            current = this;
            EventDelegate.Execute(onChange);
            current = before;
        }
    }

    // In a group the toggle that is on stays on when clicked.
    void OnClick()
    {
        if (!enabled)
        {
            return;
        }
        if (group != 0 && mValue)
        {
            return;
        }
        value = !mValue;
    }
}
