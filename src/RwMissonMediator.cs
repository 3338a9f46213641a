/*
 * Mediator for the rewardMission Lua view backed by RwMissionDataModel. When notifications are
 * registered, it binds network messages 50 and 51 to the model's list-load and list-update methods
 * before the base registration runs.
 */
using UnityEngine;
using System.Collections;
using hashTable = System.Collections.Hashtable;

class RwMissonMediator : BaseMediator
{
    public RwMissonMediator()
    { }

    protected override void InitMediator()
    {
        NAME = "rewardMission";
        LUAName = "rewardMission";

        ModelData = new object[] { RwMissionDataModel.Instance };

        base.InitMediator();
    }


    protected override void CRegisterAllNotification()
    {
        // Both handlers go to the shared LNetManager, each bound to a model method by message
        // byte.
        LNetManager.GetInstance().RegisterRecvHandle(byte.Parse("50"), RwMissionDataModel.Instance.getRwMissionDataList);
        LNetManager.GetInstance().RegisterRecvHandle(byte.Parse("51"), RwMissionDataModel.Instance.updateRwMissionDataList);

        base.CRegisterAllNotification();
    }
}
