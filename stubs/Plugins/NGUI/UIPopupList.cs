// Stand-in for NGUI's UIPopupList: a drop-down choice. Choosing a new value runs
// onChange with `current` set. Headless: no list is shown.
using System.Collections.Generic;
using UnityEngine;

public class UIPopupList : MonoBehaviour
{
    public static UIPopupList current;

    public List<EventDelegate> onChange = new List<EventDelegate>();

    private string mValue;

    public string value
    {
        get { return mValue; }
        set
        {
            if (mValue == value)
            {
                return;
            }
            mValue = value;
            UIPopupList before = current;
            current = this;
            EventDelegate.Execute(onChange);
            current = before;
        }
    }
}
