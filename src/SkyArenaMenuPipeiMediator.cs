/*
 * Binds the "sky_arena_menu_pipei" view and its Lua script to the SkyArenaMenuPipeiModel
 * singleton, captured once in InitMediator, and registers only the base notifications.
 */
using UnityEngine;

public class SkyArenaMenuPipeiMediator : BaseMediator
{
    public SkyArenaMenuPipeiMediator() {
    }

    protected override void InitMediator()
    {
        NAME = "sky_arena_menu_pipei";
        LUAName = "sky_arena_menu_pipei";
        ModelData = new object[]{ SkyArenaMenuPipeiModel.GetInstance() };
        
        base.InitMediator();
    }
    protected override void CRegisterAllNotification()
    {
        base.CRegisterAllNotification();

    }
}
