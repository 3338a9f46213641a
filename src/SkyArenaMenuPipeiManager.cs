/*
 * UI view whose InitUI clears IsDestroy before the base set-up; per-frame updates only call the
 * base view.
 */
using UnityEngine;//for data convert to unity data 


public class SkyArenaMenuPipeiManager : BaseUIView
{
    public SkyArenaMenuPipeiManager() {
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
