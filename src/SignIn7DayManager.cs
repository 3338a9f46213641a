/// <summary>
/// UI view that clears IsDestroy before handing modelName to base InitUI.
/// </summary>
public class SignIn7DayManager : BaseUIView
{
	public SignIn7DayManager(){}
	
	public override void InitUI(string modelName)
	{
		IsDestroy = false;
		
		base.InitUI(modelName);
    }
}
