/*
 * The topLink view turns off IsNeedTopCheck and IsOpenTweener and keeps IsDestroy false, setting
 * all three before calling base InitUI.
 */
using UnityEngine;
using LuaInterface;

public class TopLinkManager : BaseUIView
{

    public override void InitUI(string modelName)
    {
        IsDestroy = false;
        IsNeedTopCheck = false;
        IsOpenTweener = false;
        base.InitUI(modelName);
    }

    protected override void UpdateExcute()
    {
        base.UpdateExcute();
    }
}
