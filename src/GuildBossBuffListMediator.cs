/*
 * Mediator of the guild raid screen guildBossBuff with GuildStageModel as model; it routes no packet.
 */
public class GuildBossBuffListMediator : BaseMediator
{
    public GuildBossBuffListMediator()
    {
    }

    protected override void InitMediator()
    {
        NAME = ModulesLibs.GUILD_BOSS_BUFF;
        LUAName = ModulesLibs.GUILD_BOSS_BUFF;
        ModelData = new object[] { GuildStageModel.GetInstance() };
        base.InitMediator();
    }

    protected override void CRegisterAllNotification()
    {
        base.CRegisterAllNotification();
    }
}
