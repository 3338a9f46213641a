/*
 * A BaseUIView that sets IsDestroy to false before the base InitUI.
 */
using UnityEngine;

public class CardStrengthManager : BaseUIView
{
    public CardStrengthManager()
    {
              
    }

    public override void InitUI(string modelName)
    {
        IsDestroy = false;
        base.InitUI(modelName);
    }
}
