/*
 * Sets IsDestroy false before the base InitUI; the update override only calls the base.
 */
using UnityEngine;
using UnityTimer;

public class LookrulesManager : BaseUIView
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
