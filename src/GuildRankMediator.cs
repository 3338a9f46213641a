/*
 * Mediator of the guild raid screen guildRank with GuildStageModel as model; it routes no packet.
 */
public class GuildRankMediator : BaseMediator
{
    public GuildRankMediator()
    {
    }

    protected override void InitMediator()
    {
        NAME = ModulesLibs.GUILD_RANK;
        LUAName = ModulesLibs.GUILD_RANK;
        ModelData = new object[] { GuildStageModel.GetInstance() };
        base.InitMediator();
    }

    protected override void CRegisterAllNotification()
    {
        base.CRegisterAllNotification();
    }
}
