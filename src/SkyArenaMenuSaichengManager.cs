/*
 * UI view that clears IsDestroy before base.InitUI; its per-frame update simply defers to the base
 * view.
 */
using UnityEngine;//for data convert to unity data 


public class SkyArenaMenuSaichengManager : BaseUIView
{
    public SkyArenaMenuSaichengManager() {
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
