/*
 * Binds the training_strength_menu Lua view to the TrainingStrengthMenuModel singleton and
 * registers only the base notifications.
 */
using UnityEngine;
using LuaInterface;

public class TrainingStrengthMenuMediator : BaseMediator
{
    protected override void InitMediator()
    {
        NAME = "training_strength_menu";
        LUAName = "training_strength_menu";
        ModelData = new object[] { TrainingStrengthMenuModel.GetInstance() };
        base.InitMediator();
    }

    protected override void CRegisterAllNotification()
    {
        base.CRegisterAllNotification();
    }
}
