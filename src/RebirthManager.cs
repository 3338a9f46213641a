/*
 * UI view that clears IsDestroy before base InitUI; its update hook only defers to the base.
 */
using UnityEngine;

public class RebirthManager : BaseUIView
{
    public RebirthManager()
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
