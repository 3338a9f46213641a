/*
 * Clears IsDestroy and IsOpenTweener, then runs the base InitUI.
 */
using UnityEngine;

public class LineUpManager : BaseUIView
{
    public override void InitUI(string modelName)
    {
        IsDestroy = false;
        IsOpenTweener = false;
        base.InitUI(modelName);
    }
}
