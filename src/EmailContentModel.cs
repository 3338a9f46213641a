/*
 * Shared model object of the mail screens (email_list, email_content), built on the first GetInstance call.
 */
public class EmailContentModel
{
    private static EmailContentModel mInstance = null;

    public EmailContentModel()
    {
    }

    public static EmailContentModel GetInstance()
    {
        if (mInstance == null)
        {
            mInstance = new EmailContentModel();
        }
        return mInstance;
    }
}
