/*
 * Shared model object of the first_recharge screen, built on the first Instance read.
 */
public class FirstRechargeModel
{
    private static FirstRechargeModel _Instance;

    public FirstRechargeModel()
    {
    }

    public static FirstRechargeModel Instance
    {
        get
        {
            if (_Instance == null)
            {
                _Instance = new FirstRechargeModel();
            }
            return _Instance;
        }
    }
}
