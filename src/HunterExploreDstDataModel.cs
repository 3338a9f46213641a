/*
 * Provides one lazily created, shared destination model through the static Instance property; the
 * class holds no fields of its own.
 */
using UnityEngine;

public class HunterExploreDstDataModel
{
	private static HunterExploreDstDataModel _Instance;

	public HunterExploreDstDataModel()
	{
	}

	public static HunterExploreDstDataModel Instance
	{
		get
		{
			if (_Instance == null)
			{
				_Instance = new HunterExploreDstDataModel();
			}
			
			return _Instance;
		}
	}

	public void InitData ()
	{
	}
}
