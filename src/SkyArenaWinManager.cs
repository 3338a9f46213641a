using UnityEngine;//for data convert to unity data 


public class SkyArenaWinManager : BaseUIView
{
    public SkyArenaWinManager() {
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
