/*
 * A UI view that clears IsDestroy before the base initialisation and passes each per-frame update
 * to the base view.
 */
using UnityEngine;

public class MainMenuAdventureManager : BaseUIView
{
    
    public MainMenuAdventureManager()
    {
    }

    public override void InitUI(string modelName)
    {
        IsDestroy = false;
        base.InitUI(modelName);
    }
    protected override void UpdateExcute()
    {
        base.UpdateExcute();
    }
   
}
