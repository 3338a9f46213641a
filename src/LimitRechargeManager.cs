/// <summary>
/// UI view that clears IsDestroy before calling the base InitUI.
/// </summary>
public class LimitRechargeManager : BaseUIView
{
	public LimitRechargeManager(){}
	
	public override void InitUI(string modelName)
	{
		IsDestroy = false;
		
		base.InitUI(modelName);
    }
}
