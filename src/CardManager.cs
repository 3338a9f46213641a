/*
 * A BaseUIView that clears IsDestroy before the base InitUI. Its per-frame UpdateExcute only calls
 * the base.
 */
using UnityEngine;

public class CardManager : BaseUIView
{
    public CardManager()
    {
              
    }

    public override void InitUI(string modelName)
    {
        IsDestroy = false;
        base.InitUI(modelName);
    }

    protected override void UpdateExcute()
    {
        base.UpdateExcute();
    }
    
}
