/// <summary>
/// UI view that sets IsDestroy false, then defers to base InitUI.
/// </summary>
public class GrowPlanManager : BaseUIView
{
	public GrowPlanManager(){}
	
	public override void InitUI(string modelName)
	{
		IsDestroy = false;
		
		base.InitUI(modelName);
    }
}
