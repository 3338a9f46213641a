/// <summary>
/// UI view that sets IsDestroy false, then defers to base InitUI.
/// </summary>
public class SignInPerDayManager : BaseUIView
{
	public SignInPerDayManager(){}
	
	public override void InitUI(string modelName)
	{
		IsDestroy = false;
		
		base.InitUI(modelName);
    }
}
