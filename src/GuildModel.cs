/*
 * Shared model object of the guild hall screens (and of friend_win), built on the first GetInstance call.
 */
public class GuildModel
{
    private static GuildModel mInstance = null;

    public GuildModel()
    {
    }

    public static GuildModel GetInstance()
    {
        if (mInstance == null)
        {
            mInstance = new GuildModel();
        }
        return mInstance;
    }
}
