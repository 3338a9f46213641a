/*
 * A BaseUIView that clears IsDestroy before passing modelName on to the base InitUI.
 */
using UnityEngine;

public class CardExchangeManager : BaseUIView
{
           
    public CardExchangeManager()
    {
              
    }

    public override void InitUI(string modelName)
    {
        IsDestroy = false;
        base.InitUI(modelName);
    }
}
