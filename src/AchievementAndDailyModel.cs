/*
 * Keeps one shared achievement-and-daily copy, built lazily by Instance.
 */
using UnityEngine;

public class AchievementAndDailyModel 
{
  private static AchievementAndDailyModel _Instance;


  public AchievementAndDailyModel(){ }

  public static AchievementAndDailyModel Instance 
  {
    get 
    {
      if(_Instance == null)
      {
        _Instance = new AchievementAndDailyModel();
      }
      return _Instance;
    }
  }

	/// <summary>
	/// Later Instance reads return the new copy; stored references don't.
	/// </summary>
	public void InitData() {
		_Instance = new AchievementAndDailyModel ();
	}
}
