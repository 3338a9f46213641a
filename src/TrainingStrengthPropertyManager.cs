/*
 * View for training_strength_property that keeps IsDestroy false and otherwise defers to
 * BaseUIView.
 */
using UnityEngine;
using LuaInterface;

public class TrainingStrengthPropertyManager : BaseUIView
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
