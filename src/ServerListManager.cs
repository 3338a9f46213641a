/*
 * Turns off IsOpenTweener before the base InitUI; the update override only forwards to the base.
 */
using LuaInterface;
using UnityEngine;

public class ServerListManager : BaseUIView
{
    public override void InitUI(string modelName)
    {
        IsOpenTweener = false;
        base.InitUI(modelName);
    }

    protected override void UpdateExcute()
    {
        base.UpdateExcute();
    }
}
