/*
 * Mediator of the guild hall screen guild_Badge with GuildModel as model; it routes no packet.
 */
public class GuildBadgeMediator : BaseMediator
{
    public GuildBadgeMediator()
    {
    }

    protected override void InitMediator()
    {
        NAME = ModulesLibs.GUILD_BADGE;
        LUAName = ModulesLibs.GUILD_BADGE;
        ModelData = new object[] { GuildModel.GetInstance() };
        base.InitMediator();
    }

    protected override void CRegisterAllNotification()
    {
        base.CRegisterAllNotification();
    }
}
