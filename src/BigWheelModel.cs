/// <summary>
/// Lazily created singleton with no fields; InitData is empty, so calling it has no effect.
/// </summary>
public class BigWheelModel
{
    private static BigWheelModel _Instance;

    public BigWheelModel()
    {
    }

    public static BigWheelModel Instance
    {
        get
        {
            if (_Instance == null)
                _Instance = new BigWheelModel();
            return _Instance;
        }
    }

    public void InitData()
    {
    }
}
