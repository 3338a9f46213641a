/*
 * Binds the mainMenu_Tip mediator and its Lua script to the MainMenuModel singleton. On first use,
 * that singleton takes its activity-time and fetter-show dictionaries from GameData.Instance.
 */
using UnityEngine;


public class MainMenuTipMediator : BaseMediator
{

    protected override void InitMediator()
    {

        NAME = "mainMenu_Tip";
        LUAName = "mainMenu_Tip";

        // The model is fetched through GetInstance, so it is created and filled here if nothing
        // has asked for it before.
        ModelData = new object[] { MainMenuModel.GetInstance() };

        base.InitMediator();
    }
    protected override void CRegisterAllNotification()
    {
        base.CRegisterAllNotification();

    }

}

public class MainMenuModel {
    /// <summary>
    /// 主菜单 活动数据
    /// </summary>
    public LuaDictionary MainMenuAdventureTimeDictionary;
    public LuaDictionary FetterShowDictionary;

	private static MainMenuModel mInstance = null;
	public static MainMenuModel GetInstance()
	{
		if(mInstance==null){
			mInstance = new MainMenuModel();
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
