/*
 * Binds the training_strength Lua view to the TrainingStrengthModel singleton and registers only
 * the base notifications.
 */
using UnityEngine;
using LuaInterface;

public class TrainingStrengthMediator : BaseMediator
{
    protected override void InitMediator()
    {
        NAME = "training_strength";
        LUAName = "training_strength";
        ModelData = new object[] { TrainingStrengthModel.GetInstance() };
        base.InitMediator();
    }

    protected override void CRegisterAllNotification()
    {
        base.CRegisterAllNotification();
    }
}
