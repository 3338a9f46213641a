/*
 * Clears IsDestroy and IsOpenTweener, then runs the base view's InitUI.
 */
using UnityEngine;
using UnityTimer;


public class ManualLoginManager : BaseUIView
{
    public override void InitUI(string modelName)
    {
        IsDestroy = false;
        IsOpenTweener = false;
        base.InitUI(modelName);
    }
}
