/*
 * View with no behaviour of its own; its update step just calls the BaseUIView one.
 */
using UnityEngine;
using LuaInterface;

public class HunterExploreDstManager : BaseUIView
{
    public HunterExploreDstManager()
    {
    }

    protected override void UpdateExcute()
    {
        base.UpdateExcute();
    }
}
