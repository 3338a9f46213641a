/*
 * A BaseUIView whose only change is clearing IsDestroy before the base InitUI runs.
 */
using UnityEngine;

public class PayWayManager : BaseUIView
{                
    public override void InitUI(string modelName)
    {
        IsDestroy = false;
        base.InitUI(modelName);
    }
}
