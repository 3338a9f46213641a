/*
 * A number shown by a label on its object (the battle's running damage total): initShowValue sets the start
 * value and the label's offset from the object, setValue changes the number shown.
 */
using UnityEngine;

public class ShowValue : MonoBehaviour
{
    public int Value;

    public void initShowValue(int StartValue, float OffsetX, float OffsetY)
    {
        UILabel Label = GetComponentInChildren<UILabel>();
        if (Label != null && Label.gameObject != gameObject)
        {
            Label.transform.localPosition = new Vector3(OffsetX, OffsetY, 0f);
        }
        setValue(StartValue);
    }

    public void setValue(int NewValue)
    {
        Value = NewValue;
        UILabel Label = GetComponentInChildren<UILabel>();
        if (Label != null)
        {
            Label.text = NewValue.ToString();
        }
    }
}
