/// <summary>
/// UI view that clears IsDestroy before calling the base InitUI.
/// </summary>
public class FirstMeetManager : BaseUIView
{
	public FirstMeetManager(){}
	public override void InitUI(string modelName)
	{
		IsDestroy = false;
		base.InitUI(modelName);
	}
}
