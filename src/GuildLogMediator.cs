/*
 * Mediator of the guild hall screen guild_Log with GuildModel as model; it routes no packet.
 */
public class GuildLogMediator : BaseMediator
{
    public GuildLogMediator()
    {
    }

    protected override void InitMediator()
    {
        NAME = ModulesLibs.GUILD_LOG;
        LUAName = ModulesLibs.GUILD_LOG;
        ModelData = new object[] { GuildModel.GetInstance() };
        base.InitMediator();
    }

    protected override void CRegisterAllNotification()
    {
        base.CRegisterAllNotification();
    }
}
