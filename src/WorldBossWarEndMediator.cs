/*
 * Mediator for the worldBoss_warEnd view that passes it the shared WorldBossModel, and otherwise
 * keeps the base notification registration.
 */
using UnityEngine;

public class WorldBossWarEndMediator : BaseMediator
{
    protected override void InitMediator()
    {
        NAME = "worldBoss_warEnd";
        LUAName = "worldBoss_warEnd";
        ModelData = new object[] { WorldBossModel.GetInstance() };
        base.InitMediator();
    }

    protected override void CRegisterAllNotification()
    {
        base.CRegisterAllNotification();
    }
}
