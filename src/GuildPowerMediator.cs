/*
 * Mediator of the guild hall screen guild_Power with GuildModel as model; it routes no packet.
 */
public class GuildPowerMediator : BaseMediator
{
    public GuildPowerMediator()
    {
    }

    protected override void InitMediator()
    {
        NAME = ModulesLibs.GUILD_POWER;
        LUAName = ModulesLibs.GUILD_POWER;
        ModelData = new object[] { GuildModel.GetInstance() };
        base.InitMediator();
    }

    protected override void CRegisterAllNotification()
    {
        base.CRegisterAllNotification();
    }
}
