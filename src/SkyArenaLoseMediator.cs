/*
 * Binds the "sky_arena_lose" view and its Lua script to the SkyArenaLoseModel singleton and
 * registers only the base notifications.
 */
using UnityEngine;

public class SkyArenaLoseMediator : BaseMediator
{
    public SkyArenaLoseMediator() {
    }

    protected override void InitMediator()
    {
        NAME = "sky_arena_lose";
        LUAName = "sky_arena_lose";
        ModelData = new object[]{ SkyArenaLoseModel.GetInstance() };
        
        base.InitMediator();
    }
    protected override void CRegisterAllNotification()
    {
        base.CRegisterAllNotification();

    }
}
