/*
 * Sets IsDestroy and IsOpenTweener false before the base InitUI; the update override only forwards
 * to the base.
 */
using UnityEngine;

public class LittleHelperManager : BaseUIView
{
    public override void InitUI(string modelName)
    {
        IsDestroy = false;
        IsOpenTweener = false;
        base.InitUI(modelName);
    }

    protected override void UpdateExcute()
    {
        base.UpdateExcute();
    }
}
