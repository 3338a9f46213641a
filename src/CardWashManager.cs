/*
 * A BaseUIView that clears IsDestroy before calling the base InitUI.
 */
using UnityEngine;

public class CardWashManager : BaseUIView
{
    public CardWashManager()
    {
              
    }

    public override void InitUI(string modelName)
    {
        IsDestroy = false;
        base.InitUI(modelName);
    }
}
