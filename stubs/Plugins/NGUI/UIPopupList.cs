// Stand-in for NGUI's UIPopupList: a drop-down choice with its onChange list. Headless: no list is
// shown and nothing is chosen.
using System.Collections.Generic;
using UnityEngine;

public class UIPopupList : MonoBehaviour
{
    public List<EventDelegate> onChange = new List<EventDelegate>();
}
