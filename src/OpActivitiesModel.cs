/// <summary>
/// Lazily created shared model holding sky_money; GetInstance builds it on first call and returns
/// that object afterwards.
/// </summary>
public class OpActivitiesModel
{
	public OpActivitiesModel()
	{
	}
	
	private static OpActivitiesModel mInstance = null;
    public static OpActivitiesModel GetInstance()
    {
        if (mInstance == null)
        {
            mInstance = new OpActivitiesModel();
        }
        return mInstance;
    }

	// Model Interal Data
	public int sky_money = 0;
}
