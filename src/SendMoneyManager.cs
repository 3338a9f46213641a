/// <summary>
/// UI view that sets IsDestroy to false, then runs base InitUI.
/// </summary>
public class SendMoneyManager : BaseUIView
{
	public SendMoneyManager(){}
	
	public override void InitUI(string modelName)
	{
		IsDestroy = false;
		
		base.InitUI(modelName);
    }
}
