using UnityEngine;//for data convert to unity data 


public class SkyArenaLoseManager : BaseUIView
{
    public SkyArenaLoseManager() {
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
