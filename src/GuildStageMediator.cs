/*
 * Mediator of the guild raid screen guildStage with GuildStageModel as model; it routes no packet.
 */
public class GuildStageMediator : BaseMediator
{
    public GuildStageMediator()
    {
    }

    protected override void InitMediator()
    {
        NAME = ModulesLibs.GUILD_STAGE;
        LUAName = ModulesLibs.GUILD_STAGE;
        ModelData = new object[] { GuildStageModel.GetInstance() };
        base.InitMediator();
    }

    protected override void CRegisterAllNotification()
    {
        base.CRegisterAllNotification();
    }
}
