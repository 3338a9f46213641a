/// <summary>
/// Lazily created singleton with no fields; InitData is empty, so calling it changes nothing.
/// </summary>
public class BigWheelRankModel
{
    private static BigWheelRankModel _Instance;

    public BigWheelRankModel()
    {
    }

    public static BigWheelRankModel Instance
    {
        get
        {
            if (_Instance == null)
                _Instance = new BigWheelRankModel();
            return _Instance;
        }
    }

    public void InitData()
    {
    }
}
