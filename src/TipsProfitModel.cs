/*
 * Shared model object of the tips_profit screen, built on the first Instance read.
 */
public class TipsProfitModel
{
    private static TipsProfitModel _Instance;

    public TipsProfitModel()
    {
    }

    public static TipsProfitModel Instance
    {
        get
        {
            if (_Instance == null)
            {
                _Instance = new TipsProfitModel();
            }
            return _Instance;
        }
    }
}
