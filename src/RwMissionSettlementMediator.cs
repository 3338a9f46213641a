using UnityEngine;
using System.Collections;
using hashTable = System.Collections.Hashtable;

class RwMissionSettlementMediator : BaseMediator
{
    public RwMissionSettlementMediator()
    { }

    protected override void InitMediator()
    {
        NAME = "rewardMissionSettlement";
        LUAName = "rewardMissionSettlement";

        ModelData = new object[] { RwMissionDataModel.Instance };

        base.InitMediator();
    }

    // Register all event listener here
    // Message common RegisterMediator and Event will Execute
    protected override void CRegisterAllNotification()
    {
        base.CRegisterAllNotification();
    }

}
