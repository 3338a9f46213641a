/*
 * View built on BaseUIView that clears IsDestroy before base initialisation.
 */
using UnityEngine;
using LuaInterface;




 public class MapStageSweepManager : BaseUIView
{
     public MapStageSweepManager() { }

	 public override void InitUI(string modelName){IsDestroy = false;base.InitUI(modelName);}

    
}
