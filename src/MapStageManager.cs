/*
 * View built on BaseUIView that clears IsDestroy before running base initialisation; updates pass
 * straight to the base.
 */
using UnityEngine;
using LuaInterface;




 public class MapStageManager : BaseUIView
{
     public MapStageManager() { }

	 public override void InitUI(string modelName){IsDestroy = false;base.InitUI(modelName);}

    protected override void UpdateExcute()
    {
        base.UpdateExcute();
    }
}
