/*
 * BaseUIView subclass that clears IsDestroy before the base InitUI runs, and otherwise leaves
 * updating to the base class.
 */
using UnityEngine;

public class VipManager : BaseUIView
{                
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
