/*
 * UI view that clears IsDestroy but leaves IsDepthSort untouched before base.InitUI.
 */
using UnityEngine;//for data convert to unity data 


public class SkyArenaSettlementZGManager : BaseUIView
{
    public SkyArenaSettlementZGManager() {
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
