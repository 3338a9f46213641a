/// <summary>
/// Registers lineUpInfo under the same name for C# and Lua, backed by the shared LineUpModel
/// singleton.
/// </summary>
public class LineUpInfoMediator : BaseMediator
{
	public LineUpInfoMediator()
	{
		
	}
	


	protected override void InitMediator()
	{
		NAME = "lineUpInfo";
		LUAName = "lineUpInfo";
        ModelData = new object[1] { LineUpModel.GetInstance() };
		base.InitMediator();
	}

	protected override void CRegisterAllNotification()
	{
		base.CRegisterAllNotification();
	}
}
