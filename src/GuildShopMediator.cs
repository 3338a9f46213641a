/*
 * Mediator of the guild hall screen guild_shop with GuildModel as model; it routes no packet.
 */
public class GuildShopMediator : BaseMediator
{
    public GuildShopMediator()
    {
    }

    protected override void InitMediator()
    {
        NAME = ModulesLibs.GUILD_SHOP;
        LUAName = ModulesLibs.GUILD_SHOP;
        ModelData = new object[] { GuildModel.GetInstance() };
        base.InitMediator();
    }

    protected override void CRegisterAllNotification()
    {
        base.CRegisterAllNotification();
    }
}
