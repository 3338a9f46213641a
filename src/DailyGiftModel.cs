/*
 * Keeps one shared daily gift copy, built lazily by Instance.
 */
using UnityEngine;

public class DailyGiftModel {
  private static DailyGiftModel _Instance;
  public DailyGiftModel(){ }

  public static DailyGiftModel Instance 
  {
    get 
    {
      if(_Instance == null)
      {
       _Instance = new DailyGiftModel();
      }
      return _Instance;
    }
  }

	/// <summary>
	/// Starts over; references held earlier still see the old copy.
	/// </summary>
	public void InitData() {
		_Instance = new DailyGiftModel ();
	}
}
