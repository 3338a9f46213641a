/*
 * Named email_content, with EmailContentModel.GetInstance as its only model data. Its notification
 * registration adds nothing beyond the base.
 */
using cambrian.Net;

public class EmailContentMediator : BaseMediator
{
    public EmailContentMediator()
    {
    }

    protected override void InitMediator()
    {
        NAME = "email_content";
        LUAName = "email_content";
        ModelData = new object[]{EmailContentModel.GetInstance()};
        base.InitMediator();
    }

    protected override void CRegisterAllNotification()
    {
        base.CRegisterAllNotification();
    }
}
