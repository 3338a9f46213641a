/*
 * Shared model object of the powerItem screen, built on the first Instance read.
 */
public class PowerItemModel
{
    private static PowerItemModel _Instance;

    public PowerItemModel()
    {
    }

    public static PowerItemModel Instance
    {
        get
        {
            if (_Instance == null)
            {
                _Instance = new PowerItemModel();
            }
            return _Instance;
        }
    }
}
