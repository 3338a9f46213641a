/*
 * Registers the loading view and its Lua script under the name loading.
 */
using UnityEngine;

public class LoadingMediator : BaseMediator
{
    protected override void InitMediator()
    {
        NAME = "loading";
        LUAName = "loading";
        base.InitMediator();
    }
}
