/*
 * View for tower_gs_low that keeps IsDestroy false and otherwise defers to BaseUIView.
 */
using UnityEngine;
using LuaInterface;

public class TowerGsLowManager : BaseUIView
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
