/*
 * Binds the mainMenuNew mediator to the MainView Lua script, with the LineUpModel singleton as its
 * model.
 */
using UnityEngine;


public class MainViewMediator : BaseMediator
{

    protected override void InitMediator()
    {

        NAME = "mainMenuNew";
        LUAName = "MainView";

        ModelData = new object[] { LineUpModel.GetInstance()};

        base.InitMediator();
    }
}
