/// <summary>
/// UI view that sets IsDestroy to false, then calls base InitUI.
/// </summary>
public class FirstRechargeManager : BaseUIView
{
	public FirstRechargeManager(){}
	
	public override void InitUI(string modelName)
	{
		IsDestroy = false;
		
		base.InitUI(modelName);
    }
}
