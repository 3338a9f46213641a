/*
 * Mediator of the guild hall screen guild_construction with GuildModel as model; it routes no packet.
 */
public class GuildConstructionMediator : BaseMediator
{
    public GuildConstructionMediator()
    {
    }

    protected override void InitMediator()
    {
        NAME = ModulesLibs.GUILD_CONSTRUCTION;
        LUAName = ModulesLibs.GUILD_CONSTRUCTION;
        ModelData = new object[] { GuildModel.GetInstance() };
        base.InitMediator();
    }

    protected override void CRegisterAllNotification()
    {
        base.CRegisterAllNotification();
    }
}
