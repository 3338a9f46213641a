// Stand-in for NGUI's UIInput: an editable text field. Headless: the typed value is kept.
using UnityEngine;

public class UIInput : MonoBehaviour
{
    private string mValue = "";

    public string value
    {
        get { return mValue; }
        set { mValue = value ?? ""; }
    }
}
