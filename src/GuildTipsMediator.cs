/*
 * Mediator of the guild hall screen guild_Tips with GuildModel as model; it routes no packet.
 */
public class GuildTipsMediator : BaseMediator
{
    public GuildTipsMediator()
    {
    }

    protected override void InitMediator()
    {
        NAME = ModulesLibs.GUILD_TIPS;
        LUAName = ModulesLibs.GUILD_TIPS;
        ModelData = new object[] { GuildModel.GetInstance() };
        base.InitMediator();
    }

    protected override void CRegisterAllNotification()
    {
        base.CRegisterAllNotification();
    }
}
