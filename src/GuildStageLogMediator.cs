/*
 * Mediator of the guild raid screen guildStageLog with GuildStageModel as model; it routes no packet.
 */
public class GuildStageLogMediator : BaseMediator
{
    public GuildStageLogMediator()
    {
    }

    protected override void InitMediator()
    {
        NAME = ModulesLibs.GUILD_STAGE_LOG;
        LUAName = ModulesLibs.GUILD_STAGE_LOG;
        ModelData = new object[] { GuildStageModel.GetInstance() };
        base.InitMediator();
    }

    protected override void CRegisterAllNotification()
    {
        base.CRegisterAllNotification();
    }
}
