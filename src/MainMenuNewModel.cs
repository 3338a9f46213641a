/*
 * A lazily created singleton that exposes two dictionaries taken from GameData.Instance.
 */
using UnityEngine;


public class MainMenuNewModel
{
    /// <summary>
    /// 主菜单 活动数据
    /// </summary>
    public LuaDictionary MainMenuAdventureTimeDictionary;
    public LuaDictionary FetterShowDictionary;

    private static MainMenuNewModel mInstance = null;
    /// <summary>
    /// InitData runs only on the first call, so the fields keep what GameData.Instance held at that
    /// moment unless InitData is called again.
    /// </summary>
    public static MainMenuNewModel GetInstance()
    {
        if (mInstance == null)
        {
            mInstance = new MainMenuNewModel();
            mInstance.InitData();
        }
        return mInstance;

    }

    public void InitData()
    {
        MainMenuAdventureTimeDictionary = GameData.Instance.MainMenuAdventureTimeDictionary;
        FetterShowDictionary = GameData.Instance.FetterShowDictionary;
    }
}
