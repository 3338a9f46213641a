/*
 * Mediator of the guild hall screen guild_changeText with GuildModel as model; it routes no packet.
 */
public class GuildChangeTextMediator : BaseMediator
{
    public GuildChangeTextMediator()
    {
    }

    protected override void InitMediator()
    {
        NAME = ModulesLibs.GUILD_CHANGE_TEXT;
        LUAName = ModulesLibs.GUILD_CHANGE_TEXT;
        ModelData = new object[] { GuildModel.GetInstance() };
        base.InitMediator();
    }

    protected override void CRegisterAllNotification()
    {
        base.CRegisterAllNotification();
    }
}
