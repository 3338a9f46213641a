/*
 * Binds the "sky_arena_win" view to SkyArenaMenuModel, the menu's model, so it sees the opponent
 * name and head stored by SkyArenaMenuMediator; it adds no extra notifications.
 */
using UnityEngine;

public class SkyArenaWinMediator : BaseMediator
{
    public SkyArenaWinMediator() {
    }

    protected override void InitMediator()
    {
        NAME = "sky_arena_win";
        LUAName = "sky_arena_win";
        ModelData = new object[]{ SkyArenaMenuModel.GetInstance() };
        
        base.InitMediator();
    }
    protected override void CRegisterAllNotification()
    {
        base.CRegisterAllNotification();

    }
}
