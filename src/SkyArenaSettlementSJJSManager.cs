/*
 * UI view that clears IsDestroy and disables IsDepthSort before the base InitUI runs; updates only
 * call the base.
 */
using UnityEngine;//for data convert to unity data 


public class SkyArenaSettlementSJJSManager : BaseUIView
{
    public SkyArenaSettlementSJJSManager() {
    }

	public override void InitUI(string modelName)
	{
		IsDestroy = false;
        IsDepthSort = false;
		base.InitUI(modelName);

	}

    protected override void UpdateExcute()
    {
        base.UpdateExcute();
    }
}
