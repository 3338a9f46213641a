/*
 * A view whose InitUI clears IsDestroy before running the base InitUI.
 */
using UnityEngine;

public class NewHandManager : BaseUIView {
    
    public override void InitUI(string modelName)
    {
        IsDestroy = false;
        base.InitUI(modelName);
    }
}
