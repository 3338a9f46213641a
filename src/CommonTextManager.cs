/// <summary>
/// UI view whose InitUI clears IsDestroy, then runs the base setup.
/// </summary>
public class CommonTextManager : BaseUIView
{
	public CommonTextManager(){}
	public override void InitUI(string modelName)
	{
		IsDestroy = false;
		base.InitUI(modelName);
	}
}
