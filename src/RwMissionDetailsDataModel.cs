/// <summary>
/// Holds no data of its own, only a lazily created shared instance reached through Instance.
/// </summary>
public class RwMissionDetailsDataModel
{
    private static RwMissionDetailsDataModel _Instance;


    public RwMissionDetailsDataModel()
	{
	}

    public static RwMissionDetailsDataModel Instance
	{
		get
		{
		    if (_Instance == null)
		    {
                _Instance = new RwMissionDetailsDataModel();
		    }
			return _Instance;
		}
	}
}
