/*
 * UI view that clears its destroy flag before running the base initialization and otherwise passes
 * every update to BaseUIView.
 */
using UnityEngine;

public class RobResourceManager : BaseUIView
{
    public RobResourceManager() { }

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
