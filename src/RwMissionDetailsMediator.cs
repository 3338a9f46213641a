using UnityEngine;
using System.Collections;
using hashTable = System.Collections.Hashtable;

class RwMissionDetailsMediator : BaseMediator
{
    public RwMissionDetailsMediator()
    { }

    protected override void InitMediator()
    {
        NAME = "rewardMissionDetails";
        LUAName = "rewardMissionDetails";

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
