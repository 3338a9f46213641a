/// <summary>
/// UI view that clears IsDestroy before handing modelName to base InitUI.
/// </summary>
public class CaseClassManager : BaseUIView
{
	public CaseClassManager(){}
	
	public override void InitUI(string modelName)
	{
		IsDestroy = false;
		
		base.InitUI(modelName);
    }
}
