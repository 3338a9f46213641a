/*
 * Holds a single lazily created dispatch model reached through Instance; it keeps no data and adds
 * no behavior beyond that accessor.
 */
using UnityEngine;

public class HunterExploreDispatchDataModel {
	#region
	private static HunterExploreDispatchDataModel _Instance;
	
	public HunterExploreDispatchDataModel ()
	{
		
	}

	public static HunterExploreDispatchDataModel Instance
	{
		get
		{
			if (_Instance == null)
			{
				_Instance = new HunterExploreDispatchDataModel();
			}
			return _Instance;
		}
	}
	#endregion
}
