/*
 * Mediator of the mail list screen (email_list), sharing EmailContentModel with email_content. Its
 * data comes as packet 38 JSON and the new-mail flag as UPDATE_MAIL; it routes no packet.
 */
public class EmailListMediator : BaseMediator
{
    public EmailListMediator()
    {
    }

    protected override void InitMediator()
    {
        NAME = ModulesLibs.EMAIL_LIST;
        LUAName = ModulesLibs.EMAIL_LIST;
        ModelData = new object[] { EmailContentModel.GetInstance() };
        base.InitMediator();
    }

    protected override void CRegisterAllNotification()
    {
        base.CRegisterAllNotification();
    }
}
