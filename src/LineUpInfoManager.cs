/*
 * Sets IsDestroy false, then runs the base view's InitUI.
 */
using UnityEngine;

public class LineUpInfoManager : BaseUIView
{
    public override void InitUI(string modelName)
    {
        IsDestroy = false;
        base.InitUI(modelName);
    }
}
