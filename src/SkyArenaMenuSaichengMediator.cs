/*
 * Binds the "sky_arena_menu_saicheng" view and its Lua script to the SkyArenaMenuSaichengModel
 * singleton, taken once in InitMediator, and adds no notifications.
 */
using UnityEngine;

public class SkyArenaMenuSaichengMediator : BaseMediator
{
    public SkyArenaMenuSaichengMediator() {
    }

    protected override void InitMediator()
    {
        NAME = "sky_arena_menu_saicheng";
        LUAName = "sky_arena_menu_saicheng";
        ModelData = new object[]{ SkyArenaMenuSaichengModel.GetInstance() };
        
        base.InitMediator();
    }
    protected override void CRegisterAllNotification()
    {
        base.CRegisterAllNotification();

    }
}
