/*
 * Mediator for the worldBoss_list view that passes it the shared WorldBossModel.
 * WorldBossMediator's rank handler sends this view SHOW_VIEW with page bytes.
 */
using UnityEngine;

public class WorldBossListMediator : BaseMediator
{
    protected override void InitMediator()
    {
        NAME = "worldBoss_list";
        LUAName = "worldBoss_list";
        ModelData = new object[] { WorldBossModel.GetInstance() };
        base.InitMediator();
    }

    protected override void CRegisterAllNotification()
    {
        base.CRegisterAllNotification();
    }
}
