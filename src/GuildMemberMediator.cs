/*
 * Mediator of the guild hall screen guild_Member with GuildModel as model; it routes no packet.
 */
public class GuildMemberMediator : BaseMediator
{
    public GuildMemberMediator()
    {
    }

    protected override void InitMediator()
    {
        NAME = ModulesLibs.GUILD_MEMBER;
        LUAName = ModulesLibs.GUILD_MEMBER;
        ModelData = new object[] { GuildModel.GetInstance() };
        base.InitMediator();
    }

    protected override void CRegisterAllNotification()
    {
        base.CRegisterAllNotification();
    }
}
