/*
 * Sets IsDestroy false, then runs the base view's InitUI.
 */
using UnityEngine;

public class LineUpCardListManager : BaseUIView
{

    public override void InitUI(string modelName)
    {
        IsDestroy = false;
        base.InitUI(modelName);
    }
}
