/*
 * Mediator for the rewardMissionRole Lua view, supplying the role-data model then the mission-data
 * model as ModelData; its notification hook only defers to the base.
 */
using UnityEngine;
using System.Collections;
using hashTable = System.Collections.Hashtable;


class RwMissionRoleMediator : BaseMediator
{
    public RwMissionRoleMediator()
    { }
    protected override void InitMediator()
    {
        NAME = "rewardMissionRole";
        LUAName = "rewardMissionRole";

        ModelData = new object[] { RwMissionRoleDataModel.Instance, RwMissionDataModel.Instance };
        base.InitMediator();
    }

    protected override void CRegisterAllNotification()
    {
        base.CRegisterAllNotification();
    }
}
