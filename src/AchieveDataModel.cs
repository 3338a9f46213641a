/*
 * Keeps one shared achievement copy, built lazily by Instance.
 */
using UnityEngine;

public class AchieveDataModel  {
  private static AchieveDataModel _Instance;
  public AchieveDataModel(){ }

  public static AchieveDataModel Instance 
  {
    get 
    {
      if(_Instance == null)
      {
       _Instance = new AchieveDataModel();
      }
      return _Instance;
    }
  }

	/// <summary>
	/// Replaces the shared copy; earlier-held references keep the old one.
	/// </summary>
	public void InitData() {
		_Instance = new AchieveDataModel ();
	}
}
