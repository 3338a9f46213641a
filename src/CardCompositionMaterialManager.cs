/*
 * A BaseUIView that clears IsDestroy before handing modelName to the base InitUI.
 */
using UnityEngine;

public class CardCompositionMaterialManager : BaseUIView
{
    public CardCompositionMaterialManager()
    {
              
    }

    public override void InitUI(string modelName)
    {
        IsDestroy = false;
        base.InitUI(modelName);
    }
}
