/// <summary>
/// UI view that sets IsDestroy to false, then runs base InitUI.
/// </summary>
public class MemberWelfareManager : BaseUIView
{
	public MemberWelfareManager(){}
	
	public override void InitUI(string modelName)
	{
		IsDestroy = false;
		
		base.InitUI(modelName);
    }
}
