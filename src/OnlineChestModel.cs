/*
 * Shared model object of the online_chest screen, built on the first Instance read.
 */
public class OnlineChestModel
{
    private static OnlineChestModel _Instance;

    public OnlineChestModel()
    {
    }

    public static OnlineChestModel Instance
    {
        get
        {
            if (_Instance == null)
            {
                _Instance = new OnlineChestModel();
            }
            return _Instance;
        }
    }
}
