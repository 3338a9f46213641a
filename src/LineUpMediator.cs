/// <summary>
/// Mediator for lineUp, the name RoleDragDrop sends its drag notifications to, with LineUpModel as
/// its model.
/// </summary>
public class LineUpMediator : BaseMediator
{
	public LineUpMediator()
	{
		
	}
	


	protected override void InitMediator()
	{
		NAME = "lineUp";
		LUAName = "lineUp";
        ModelData = new object[1] { LineUpModel.GetInstance() };
		base.InitMediator();
	}

	protected override void CRegisterAllNotification()
	{
		base.CRegisterAllNotification();
	}
}
