/*
 * Mediator of the item tips screen (tipsDaoju) with BagData as model. It routes packet 47 (equip,
 * unequip and item-use replies) to BagData.responseComposeResult, which broadcasts "47" or forwards
 * to three_brushes / guildBoss by sub-type.
 */
public class BagTipsMediator : BaseMediator
{
    public BagTipsMediator()
    {
    }

    protected override void InitMediator()
    {
        NAME = ModulesLibs.BAG_TIPS;
        LUAName = ModulesLibs.BAG_TIPS;
        ModelData = new object[1] { BagData.Instance };
        base.InitMediator();
    }

    protected override void CRegisterAllNotification()
    {
        LNetManager.GetInstance().RegisterRecvHandle(byte.Parse("47"), new RecvHandle(BagData.Instance.responseComposeResult));
        base.CRegisterAllNotification();
    }
}
