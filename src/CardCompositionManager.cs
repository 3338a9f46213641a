/*
 * A BaseUIView that sets IsDestroy to false and then runs the base InitUI.
 */
using UnityEngine;

public class CardCompositionManager : BaseUIView
{
    public CardCompositionManager()
    {
              
    }

    public override void InitUI(string modelName)
    {
        IsDestroy = false;
        base.InitUI(modelName);
    }
}
