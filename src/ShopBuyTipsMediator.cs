/// <summary>
/// Mediator for "shop_buy_tips" that hands the ShopBuyTipsModel instance to its Lua view as model
/// data and registers only the base notifications.
/// </summary>
class ShopBuyTipsMediator : BaseMediator
{

    public ShopBuyTipsMediator()
    {
    }

    protected override void InitMediator()
    {
        NAME = "shop_buy_tips";
        LUAName = "shop_buy_tips";
        ModelData = new object[] { ShopBuyTipsModel.Instance };

        base.InitMediator();
    }
    protected override void  CRegisterAllNotification()
    {
            
        base.CRegisterAllNotification();
    }
}
