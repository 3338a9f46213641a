/*
 * Mediator of the guild hall screen guild_create with GuildModel as model; it routes no packet.
 */
public class GuildCreateMediator : BaseMediator
{
    public GuildCreateMediator()
    {
    }

    protected override void InitMediator()
    {
        NAME = ModulesLibs.GUILD_CREATE;
        LUAName = ModulesLibs.GUILD_CREATE;
        ModelData = new object[] { GuildModel.GetInstance() };
        base.InitMediator();
    }

    protected override void CRegisterAllNotification()
    {
        base.CRegisterAllNotification();
    }
}
