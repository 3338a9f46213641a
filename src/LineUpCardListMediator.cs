/// <summary>
/// Mediator that ties the lineUpCardList name and Lua script to the LineUpModel singleton shared by
/// all line-up screens.
/// </summary>
public class LineUpCardListMediator : BaseMediator
{
	public LineUpCardListMediator()
	{
		
	}
	


	protected override void InitMediator()
	{
		NAME = "lineUpCardList";
		LUAName = "lineUpCardList";
        ModelData = new object[1] { LineUpModel.GetInstance() };
		base.InitMediator();
	}

	protected override void CRegisterAllNotification()
	{
		base.CRegisterAllNotification();
	}
}
