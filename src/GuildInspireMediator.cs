/*
 * Mediator of the guild raid screen guildInspire with GuildStageModel as model; it routes no packet.
 */
public class GuildInspireMediator : BaseMediator
{
    public GuildInspireMediator()
    {
    }

    protected override void InitMediator()
    {
        NAME = ModulesLibs.GUILD_INSPIRE;
        LUAName = ModulesLibs.GUILD_INSPIRE;
        ModelData = new object[] { GuildStageModel.GetInstance() };
        base.InitMediator();
    }

    protected override void CRegisterAllNotification()
    {
        base.CRegisterAllNotification();
    }
}
