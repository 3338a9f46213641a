/*
 * Mediator of the guild hall screen guild_Manager with GuildModel as model; it routes no packet.
 */
public class GuildManagerMediator : BaseMediator
{
    public GuildManagerMediator()
    {
    }

    protected override void InitMediator()
    {
        NAME = ModulesLibs.GUILD_MANAGER;
        LUAName = ModulesLibs.GUILD_MANAGER;
        ModelData = new object[] { GuildModel.GetInstance() };
        base.InitMediator();
    }

    protected override void CRegisterAllNotification()
    {
        base.CRegisterAllNotification();
    }
}
