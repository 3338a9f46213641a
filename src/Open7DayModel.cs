/*
 * Shared model object of the open_7day screen, built on the first Instance read.
 */
public class Open7DayModel
{
    private static Open7DayModel _Instance;

    public Open7DayModel()
    {
    }

    public static Open7DayModel Instance
    {
        get
        {
            if (_Instance == null)
            {
                _Instance = new Open7DayModel();
            }
            return _Instance;
        }
    }
}
