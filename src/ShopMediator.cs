/// <summary>
/// Mediator for the "shop" view that passes ShopDataModel.Instance as model data and, before the
/// base registrations, routes received packets with id 45 to that model's updateShopInfo.
/// </summary>
class ShopMediator : BaseMediator
{
    public ShopMediator()
    {
    }
    protected override void InitMediator()
    {
        NAME = "shop";
        LUAName = "shop";
        ModelData = new object[] { ShopDataModel.Instance };

        base.InitMediator();
    }
    protected override void CRegisterAllNotification() 
    {
        LNetManager.GetInstance().RegisterRecvHandle(byte.Parse("45"), ShopDataModel.Instance.updateShopInfo);
        base.CRegisterAllNotification();
    }
}
