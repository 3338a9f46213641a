/*
 * A BaseUIView that clears IsDestroy before passing modelName to the base InitUI.
 */
using UnityEngine;

public class CardUpdateQualityManager : BaseUIView
{
           
    public CardUpdateQualityManager()
    {
              
    }

    public override void InitUI(string modelName)
    {
        IsDestroy = false;
        base.InitUI(modelName);
    }
}
