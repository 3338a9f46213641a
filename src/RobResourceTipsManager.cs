/*
 * Tips view for rob-resource that clears its destroy flag before the base initialization and
 * leaves every update to BaseUIView.
 */
using UnityEngine;

public class RobResourceTipsManager : BaseUIView
{
    public RobResourceTipsManager() { }

    public override void InitUI(string modelName)
    {
        IsDestroy = false;
        base.InitUI(modelName);
    }

    protected override void UpdateExcute() // override Update
    {
        base.UpdateExcute();
    }
}
