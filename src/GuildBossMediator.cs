/*
 * Mediator of the guild raid screen guildBoss with GuildStageModel as model; it routes no packet.
 */
public class GuildBossMediator : BaseMediator
{
    public GuildBossMediator()
    {
    }

    protected override void InitMediator()
    {
        NAME = ModulesLibs.GUILD_BOSS;
        LUAName = ModulesLibs.GUILD_BOSS;
        ModelData = new object[] { GuildStageModel.GetInstance() };
        base.InitMediator();
    }

    protected override void CRegisterAllNotification()
    {
        base.CRegisterAllNotification();
    }
}
