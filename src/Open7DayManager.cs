/// <summary>
/// UI view that clears IsDestroy before calling the base InitUI.
/// </summary>
public class Open7DayManager : BaseUIView
{
	public Open7DayManager(){}
	
	public override void InitUI(string modelName)
	{
		IsDestroy = false;
		
		base.InitUI(modelName);
    }
}
