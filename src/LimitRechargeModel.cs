/*
 * Shared model object of the limit_recharge screen, built on the first Instance read.
 */
public class LimitRechargeModel
{
    private static LimitRechargeModel _Instance;

    public LimitRechargeModel()
    {
    }

    public static LimitRechargeModel Instance
    {
        get
        {
            if (_Instance == null)
            {
                _Instance = new LimitRechargeModel();
            }
            return _Instance;
        }
    }
}
