/*
 * View built on BaseUIView that clears IsDestroy before base initialisation and defers updates to
 * the base.
 */
using UnityEngine;
using LuaInterface;




 public class MapStageWinManager : BaseUIView
{
     public MapStageWinManager() { }

	 public override void InitUI(string modelName){IsDestroy = false;base.InitUI(modelName);}

    protected override void UpdateExcute()
    {
        base.UpdateExcute();
    }
}
