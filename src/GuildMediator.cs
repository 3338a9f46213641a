/*
 * Mediator of the guild hall screen guild with GuildModel as model; it routes no packet.
 */
public class GuildMediator : BaseMediator
{
    public GuildMediator()
    {
    }

    protected override void InitMediator()
    {
        NAME = ModulesLibs.GUILD;
        LUAName = ModulesLibs.GUILD;
        ModelData = new object[] { GuildModel.GetInstance() };
        base.InitMediator();
    }

    protected override void CRegisterAllNotification()
    {
        base.CRegisterAllNotification();
    }
}
