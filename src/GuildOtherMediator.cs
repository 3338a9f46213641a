/*
 * Mediator of the guild hall screen guild_Other with GuildModel as model; it routes no packet.
 */
public class GuildOtherMediator : BaseMediator
{
    public GuildOtherMediator()
    {
    }

    protected override void InitMediator()
    {
        NAME = ModulesLibs.GUILD_OTHER;
        LUAName = ModulesLibs.GUILD_OTHER;
        ModelData = new object[] { GuildModel.GetInstance() };
        base.InitMediator();
    }

    protected override void CRegisterAllNotification()
    {
        base.CRegisterAllNotification();
    }
}
