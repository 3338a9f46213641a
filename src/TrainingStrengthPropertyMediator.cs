/*
 * Binds the training_strength_property Lua view to the TrainingStrengthPropertyModel singleton and
 * registers only the base notifications.
 */
using UnityEngine;
using LuaInterface;

public class TrainingStrengthPropertyMediator : BaseMediator
{
    protected override void InitMediator()
    {
        NAME = "training_strength_property";
        LUAName = "training_strength_property";
        ModelData = new object[] { TrainingStrengthPropertyModel.GetInstance() };
        base.InitMediator();
    }

    protected override void CRegisterAllNotification()
    {
        base.CRegisterAllNotification();
    }
}
