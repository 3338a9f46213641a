/*
 * Mediator of the guild hall screen guild_constructionTips with GuildModel as model; it routes no
 * packet.
 */
public class GuildConstructionTipsMediator : BaseMediator
{
    public GuildConstructionTipsMediator()
    {
    }

    protected override void InitMediator()
    {
        NAME = ModulesLibs.GUILD_CONSTRUCTION_TIPS;
        LUAName = ModulesLibs.GUILD_CONSTRUCTION_TIPS;
        ModelData = new object[] { GuildModel.GetInstance() };
        base.InitMediator();
    }

    protected override void CRegisterAllNotification()
    {
        base.CRegisterAllNotification();
    }
}
