/*
 * Mediator of the guild hall screen guild_Apply with GuildModel as model; it routes no packet.
 */
public class GuildApplyMediator : BaseMediator
{
    public GuildApplyMediator()
    {
    }

    protected override void InitMediator()
    {
        NAME = ModulesLibs.GUILD_APPLY;
        LUAName = ModulesLibs.GUILD_APPLY;
        ModelData = new object[] { GuildModel.GetInstance() };
        base.InitMediator();
    }

    protected override void CRegisterAllNotification()
    {
        base.CRegisterAllNotification();
    }
}
