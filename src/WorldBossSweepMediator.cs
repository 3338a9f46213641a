/*
 * Mediator for the worldBoss_sweep view that passes it the shared WorldBossModel, and otherwise
 * keeps the base notification registration.
 */
using UnityEngine;

public class WorldBossSweepMediator : BaseMediator
{
    protected override void InitMediator()
    {
        NAME = "worldBoss_sweep";
        LUAName = "worldBoss_sweep";
        ModelData = new object[] { WorldBossModel.GetInstance() };
        base.InitMediator();
    }

    protected override void CRegisterAllNotification()
    {
        base.CRegisterAllNotification();
    }
}
